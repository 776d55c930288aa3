/*
 * Drives the collection screen through Start.Run and Player.Act on seeded save fields, then reads
 * the built panels by hierarchy path to check paging, effect texts, sprites and the cleanup on
 * close. Helpers flatten the panel rows into job labels and read the manager's private polling
 * flag by reflection. Further cases call the manager's static trophy check and its panel builder
 * directly, then compare the queued trophies and the bonus totals. Most cases begin with
 * Start.Run, so each of those starts from restored statics.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DataManager;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The collection screen, the special trophy check, the result bonus.</summary>
public class CollectionTests
{
	/// <summary>
	/// Path of the scrolled content; the close case checks that the viewport holding it is emptied.
	/// </summary>
	const string Content = "Canvas/CollectionPanelWrap/Viewport/jobPanelContent(Clone)";

	/// <summary>Jobs 0 and 1, then every even job from 2 to last, found; the others not.</summary>
	static string[] Found(int last)
	{
		// For last 140, Range(1, 70) doubled gives 2 to 140, so 72 jobs in all, with values i % 7
		// + 1 from 1 to 7 and so never zero.
		return new[] { 0, 1 }.Concat(Enumerable.Range(1, last / 2).Select(i => i * 2)).Select(i => "LoadData.AlreadyJobLog[" + i + "]=" + (i % 7 + 1)).ToArray();
	}

	/// <summary>
	/// Direct children only, in sibling order, which is the order the panels were added.
	/// </summary>
	static IEnumerable<GameObject> Children(GameObject g)
	{
		return Enumerable.Range(0, g.transform.childCount).Select(i => g.transform.GetChild(i).gameObject);
	}

	static string[] Panels(string rowsPath)
	{
		// Each row becomes one string of its panels' labels joined by spaces; other children, such
		// as the effect and completion panels, are skipped by name.
		return Children(Start.Object(rowsPath)).Where(c => c.name == "jobPanelRow(Clone)").Select(row => string.Join(" ", Children(row).Select(p => p.transform.Find("Image/Text").GetComponent<Text>().text))).ToArray();
	}

	static string[] Jobs()
	{
		// Rejoins all rows and splits on spaces so the job labels can be counted; this relies on
		// no label holding a space.
		return string.Join(" ", Panels(Content)).Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
	}

	static bool Polling()
	{
		// Reads the manager's private onCoroutine flag, which the cases expect to be true while
		// entries still wait for a scroll and false once all are shown.
		return (bool)typeof(CollectionPanelManager).GetField("onCoroutine", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Start.Find<CollectionPanelManager>());
	}

	[Fact]
	public void TheCollectionScreenShowsTheTrophiesAndFoundJobsAndIsDestroyedOnClose()
	{
		// Six owned special trophies, shown four to a row, so the expected trophy rows are one of
		// four and one of two.
		string[] trophies = { "1", "3", "4", "6", "7", "48" };
		Start.Run(trophies.Select(t => "LoadData4.SpecialTrophy[" + t + "]=1").Concat(Found(140)).Concat(new[]
		{
			"LoadData4.AchievementSpecialCount=6", "LoadData4.AchievementJobCount=25", "LoadData4.BabyRarelityUp=1.5", "LoadData4.StorongNewGameUp=2.5",
			"CollectionPanelManager.PushCollectionOpenButton",
		}).ToArray());
		// The effect texts show the two bonus totals seeded here, with one decimal place and a
		// percent sign.
		Assert.Equal("レア赤ちゃん出現確率+1.5%", Start.Object(Content + "/EffectPanel/RareText").GetComponent<Text>().text);
		Assert.Equal("人生巻き戻し発生確率+2.5%", Start.Object(Content + "/EffectPanel/NewGameText").GetComponent<Text>().text);
		Assert.Equal("complete 12.2%", Start.Object(Content + "/SpecialTrophyPanel/Image/TrophyCompleteTextPanel/Text").GetComponent<Text>().text);
		Assert.Equal("complete 4.8%", Start.Object(Content + "/JobCompleteTextPanel/Text").GetComponent<Text>().text);
		Assert.Equal(new[] { "トロフィー1 トロフィー3 トロフィー4 トロフィー6", "トロフィー7 トロフィー48" }, Panels(Content + "/SpecialTrophyPanel/Image"));
		// The first page holds 20 jobs: 0 and 1, then 2 to 36.
		Assert.Equal(new[] { "職業0", "職業1" }.Concat(Enumerable.Range(1, 18).Select(i => "職業" + i * 2)), Jobs());
		// Job 1: effect 2 (rewind) of 3, icon 1, circle 0; job 2: effect 1 (rarity) of 12.
		Transform job1 = Children(Start.Object(Content)).First(c => c.name == "jobPanelRow(Clone)").transform.GetChild(1);
		// Effect value 3 shows as 0.3, the value divided by ten; 3 falls in band 2 of
		// SwitchJobPanelImage, hence jobPanel_2.
		Assert.Equal("ループ率+0.3%", job1.Find("Image/BottomText").GetComponent<Text>().text);
		Assert.Equal("jobPanel_2", job1.Find("Image").GetComponent<Image>().sprite.name);
		Assert.Equal("JobIcon_1", job1.Find("jobPanelCircle(Clone)/Image").GetComponent<Image>().sprite.name);
		Assert.Equal("JobCircle_0", job1.Find("jobPanelCircle(Clone)").GetComponent<Image>().sprite.name);
		// The third child of the first row is job 2, whose value 12 shows as 1.2.
		Assert.Equal("レア率+1.2%", job1.parent.GetChild(2).Find("Image/BottomText").GetComponent<Text>().text);

		// One scroll adds a page of 40, taking the count from 20 to 60.
		Player.Act("scroll:CollectionPanelWrap");
		Engine.Run(Player.SecondsAfterAction);
		Assert.Equal(60, Jobs().Length);
		Player.Act("CollectionPanelManager.PushCollectionCloseButton");
		Engine.Run(Player.SecondsAfterAction);
		Assert.False(Start.Object("Canvas/CollectionPanelWrap").activeSelf);
		// Closing hides the wrap and destroys its content, so reopening rebuilds from a first page
		// of 20 instead of keeping the 60 already loaded.
		Assert.Equal(0, Start.Object("Canvas/CollectionPanelWrap/Viewport").transform.childCount);
		Player.Act("CollectionPanelManager.PushCollectionOpenButton");
		Engine.Run(Player.SecondsAfterAction);
		Assert.Equal(20, Jobs().Length);
		Assert.Equal("職業0", Jobs()[0]);
	}

	[Fact]
	public void FoundJobsComeTwentyThenFortyAScrollSkippingTheOthersUntilTheEnd()
	{
		// Found(140) gives 72 jobs: pages of 20 and 40, then the last 12.
		Start.Run(Found(140).Append("CollectionPanelManager.PushCollectionOpenButton").ToArray());
		Assert.Equal("職業36", Jobs().Last());
		Assert.True(Polling());
		Player.Act("scroll:CollectionPanelWrap");
		Engine.Run(Player.SecondsAfterAction);
		Assert.Equal(60, Jobs().Length);
		// Index 59 of the list 0, 1, 2, 4, ... is job 2 × 58 = 116.
		Assert.Equal("職業116", Jobs().Last());
		Assert.True(Polling());
		Player.Act("scroll:CollectionPanelWrap");
		Engine.Run(Player.SecondsAfterAction);
		Assert.Equal(72, Jobs().Length);
		Assert.Equal("職業140", Jobs().Last());
		// All 72 are shown, so polling has stopped.
		Assert.False(Polling());

		// Fewer than 40 entries left after the first page: the rest come at once.
		Start.Run(Enumerable.Range(480, 45).Select(i => "LoadData.AlreadyJobLog[" + i + "]=2").Append("CollectionPanelManager.PushCollectionOpenButton").ToArray());
		// Jobs 480 to 524: the first page ends at 480 + 19 = 499, and the 25 left arrive with a
		// single scroll.
		Assert.Equal("職業499", Jobs().Last());
		Player.Act("scroll:CollectionPanelWrap");
		Engine.Run(Player.SecondsAfterAction);
		Assert.Equal(45, Jobs().Length);
		Assert.False(Polling());

		// With no found jobs the list is empty, the completion reads zero and no polling starts.
		Start.Run("CollectionPanelManager.PushCollectionOpenButton");
		Assert.Empty(Jobs());
		Assert.Equal("complete 0.0%", Start.Object(Content + "/JobCompleteTextPanel/Text").GetComponent<Text>().text);
		Assert.False(Polling());
	}

	[Fact]
	public void ThePanelFrameFollowsTheEffectValueBands()
	{
		int[] values = { 0, 1, 2, 9, 10, 30, 31, 99, 100, 5000 };
		// Bands traced from these pairs: 0 and 1 give 1, 2 to 9 give 2, 10 to 30 give 3, 31 to 99
		// give 4, and 100 or more give 5; each edge is tested on both sides.
		Assert.Equal(new[] { 1, 1, 2, 2, 3, 3, 4, 4, 5, 5 }, values.Select(CollectionPanelManager.SwitchJobPanelImage));
	}

	static string[] Granted(long score)
	{
		// Clears the queue first so that only this call's trophies come back; each entry is a type
		// and an id, joined here as in Special4.
		CurrentState.trophyStock = null;
		CollectionPanelManager.TrophyCheck(score);
		return CurrentState.trophyStock == null ? new string[0] : CurrentState.trophyStock.Select(t => t[0] + t[1]).ToArray();
	}

	[Fact]
	public void TheTrophyCheckGrantsEachTrophyOnceAndQueuesIt()
	{
		// Score 10, a large money total and the Neko spirit grant seven special trophies at once.
		Start.Run("LoadData.TotalWorldPlus=100000000", "CurrentState.spirit=Neko", "CollectionPanelManager.TrophyCheck:10");
		Assert.Equal(new[] { "1", "25", "32", "33", "34", "35", "36" }, CurrentState.trophyStock.Select(t => t[1]));
		Assert.All(CurrentState.trophyStock, t => Assert.Equal("Special", t[0]));
		// The grant is also stored in the saved flags, which is why the repeated check leaves the
		// count at 7.
		Assert.Equal(1, LoadData4.SpecialTrophy[25]);
		Player.Act("CollectionPanelManager.TrophyCheck:10");
		Assert.Equal(7, CurrentState.trophyStock.Count);
	}

	[Fact]
	public void TheTrophyRulesHoldFromBothEndsAndForJobPairs()
	{
		// Statics are restored once here; after that, flags set by each Granted call carry over
		// into the next.
		Start.Run();
		Assert.Empty(Granted(1000));
		Assert.Equal(new[] { "Special4", "Special5", "Special6" }, Granted(1000000000));
		// Only 7 comes back because 4 to 6 were already flagged by the previous call.
		Assert.Equal(new[] { "Special7" }, Granted(10000000000));
		// A low score of 50 grants 32 to 34, which the high scores did not.
		Assert.Equal(new[] { "Special32", "Special33", "Special34" }, Granted(50));
		LoadData.TotalWorldPlus = 1000000000000;
		LoadData4.AchievementJobCount = 250;
		CurrentState.strongNewGameCount = 2;
		// Raising the money total, the job count and the rewind count together grants six more,
		// listed in ascending id order.
		Assert.Equal(new[] { "Special1", "Special2", "Special14", "Special15", "Special20", "Special21" }, Granted(1000));
		CurrentState.currentJobID = 174;
		CurrentState.currentPreJob = 1;
		// Job 174 after pre-job 1 is a pairing that grants 40.
		Assert.Equal(new[] { "Special40" }, Granted(1000));
		CurrentState.currentJobID = 290;
		LoadData4.JobLog[1] = 292;
		// A logged 292 with current job 290 grants 43.
		Assert.Equal(new[] { "Special43" }, Granted(1000));
		CurrentState.currentJobID = 524;
		LoadData4.JobLog = new[] { 524, 524, 3 };
		// Two logged 524s with current job 524 grant 46 and 47; after flag 47 is cleared, a third
		// logged 524 grants 47 again along with 48, so the flag alone stops a repeat grant.
		Assert.Equal(new[] { "Special46", "Special47" }, Granted(1000));
		LoadData4.SpecialTrophy[47] = 0;
		LoadData4.JobLog[2] = 524;
		Assert.Equal(new[] { "Special47", "Special48" }, Granted(1000));
	}

	[Fact]
	public void TheResultBonusIsAddedOnlyOnTheResultPath()
	{
		Start.Run();
		CollectionPanelManager manager = Start.Find<CollectionPanelManager>();
		// Reads the job table directly so that the panel builder gets the columns it uses in the
		// game.
		DataTable jobs = new SqliteDatabase("GameFour2.db").ExecuteQuery("SELECT name, iconNo, iconColor, effectNo, effectVal FROM Job;");
		// Job 3 has effect 2 (rewind) of 34; job 2 effect 1 (rarity) of 12.
		GameObject panel = manager.CreateTrophyPanel(jobs, 3, 40, true);
		Assert.Equal("ループ率+3.4%", panel.transform.Find("Image/BottomText").GetComponent<Text>().text);
		Assert.Equal(40, panel.transform.Find("Image/Text").GetComponent<Text>().fontSize);
		// Restored statics give both bonuses 0; with the true flag, effect value / 10 is added to
		// the bonus that matches the effect, so 34 gives 3.4.
		Assert.Equal((0f, 3.4f), (LoadData4.BabyRarelityUp, LoadData4.StorongNewGameUp));
		manager.CreateTrophyPanel(jobs, 2, 40, true);
		Assert.Equal((1.2f, 3.4f), (LoadData4.BabyRarelityUp, LoadData4.StorongNewGameUp));
		// With false the same two jobs add nothing, so the totals stay at 1.2 and 3.4.
		manager.CreateTrophyPanel(jobs, 2, 40, false);
		manager.CreateTrophyPanel(jobs, 3, 40, false);
		Assert.Equal((1.2f, 3.4f), (LoadData4.BabyRarelityUp, LoadData4.StorongNewGameUp));
	}
}
