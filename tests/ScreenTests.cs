/*
 * Opens and closes the records, log and trophy panels through Player.Act, waiting
 * Player.SecondsAfterAction for each move to end, then checks texts, colours, the camera position,
 * button scales and whether the ad frame exists. ResultManager's two amount formatters are checked
 * directly on sample values, and a press made 0.25 seconds into a panel move is expected to be
 * ignored.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The records, log and trophy screens.</summary>
public class ScreenTests
{
	/// <summary>
	/// Opening a panel scales these to 0 on x; closing restores them to one.
	/// </summary>
	static readonly string[] buttons = { "Canvas/StartButton", "Canvas/LogButton", "Canvas/TrophyButton", "Canvas/CollectionButton", "Canvas/BalloonPanel" };

	static Text Text(string path)
	{
		return Start.Object(path).GetComponent<Text>();
	}

	static void Press(string action)
	{
		// Waits for the tweens started by the press to end, since a tween reaches its target only
		// once its time has passed.
		Player.Act(action);
		Engine.Run(Player.SecondsAfterAction);
	}

	[Fact]
	public void TheRecordsScreenOpensWithTheTotalsAndClosesOnTheNextPress()
	{
		Start.Run("LoadData.TargetMoney=12000", "LoadData.TotalWorldPlus=3000", "LoadData.SportsWorld=480", "LoadData.GameSection=3", "RecordManager.PushOpenRecordView");
		// The target of 12000 is written as 1万2000, and the level 3 comes from GameSection.
		Assert.Equal("次の目標金額(Lv3)\u00a01万2000円", Text("Canvas/RecordPanel/TitleText").text);
		Assert.Equal("今まで稼いだお金\u00a03000円", Text("Canvas/RecordPanel/TotalWorld").text);
		Text progress = Text("Canvas/RecordPanel/TotalWorldPlus");
		Assert.Equal("達成度\u00a025%", progress.text);
		// 3000 of 12000 is 25%: blue is the ratio and red is 1 minus it.
		Assert.Equal((0.75f, 0.25f), (progress.color.r, progress.color.b));
		Assert.Equal("480円", Text("Canvas/RecordPanel/SportsWorld").text);
		// The field colour is at full blue, 1, with red 0.
		Assert.Equal((0f, 1f), (Text("Canvas/RecordPanel/SportsWorld").color.r, Text("Canvas/RecordPanel/SportsWorld").color.b));
		Assert.Equal(new Vector3(15.59157f, 52.4f, -59.41f), Start.Object("MainCameraWrap").transform.position);
		// The buttons are hidden while the panel is open, and the ad frame is destroyed.
		Assert.All(buttons, b => Assert.Equal(0f, Start.Object(b).transform.localScale.x));
		Assert.Null(GameObject.Find("NendAdFlame"));
		// A second press of the same opener closes the panel, restores the buttons and the ad
		// frame, moves the camera back and re-enables its Animator.
		Press("RecordManager.PushOpenRecordView");
		Assert.False(Start.Object("Canvas/RecordPanel").activeSelf);
		Assert.All(buttons, b => Assert.Equal(Vector3.one, Start.Object(b).transform.localScale));
		Assert.NotNull(GameObject.Find("NendAdFlame"));
		Assert.Equal(new Vector3(8.88f, 23.5f, -67.28f), Start.Object("MainCameraWrap").transform.position);
		Assert.True(Start.Object("MainCameraWrap").GetComponent<Animator>().enabled);
	}

	[Fact]
	public void TheProgressAndFieldColoursFollowTheRatioAndTheFieldScaleStopsAt10()
	{
		Start.Run("LoadData.TargetMoney=100", "LoadData.TotalWorldPlus=150", "LoadData.SportsWorld=100", "LoadData.MusicWorld=2", "RecordManager.PushOpenRecordView");
		Assert.Equal("達成度\u00a0150%", Text("Canvas/RecordPanel/TotalWorldPlus").text);
		// 150 of 100 is 1.5: blue is 1.5 and red is 1 - 1.5 = -0.5, with no clamp to the 0 to 1
		// colour range.
		Assert.Equal((-0.5f, 1.5f), (Text("Canvas/RecordPanel/TotalWorldPlus").color.r, Text("Canvas/RecordPanel/TotalWorldPlus").color.b));
		// The sports field colour stops at 10 blue, with red at 1 - 10 = -9.
		Assert.Equal(10f, Text("Canvas/RecordPanel/SportsWorld").color.b);
		Assert.Equal(-9f, Text("Canvas/RecordPanel/SportsWorld").color.r);
		Assert.Equal(0.5f, Text("Canvas/RecordPanel/MusicWorld").color.b);
		Assert.Equal(1.5f, DataManager.LoadData.TotalWorldPercent);
		// A zero target still opens the panel and shows NaN rather than throwing.
		Start.Run("LoadData.TargetMoney=0", "RecordManager.PushOpenRecordView");
		Assert.True(Start.Object("Canvas/RecordPanel").activeSelf);
		Assert.Equal("達成度\u00a0NaN%", Text("Canvas/RecordPanel/TotalWorldPlus").text);
	}

	[Fact]
	public void ResultManagerWritesAmountsInJapaneseUnits()
	{
		// Four-digit groups take 万, 億, 兆 and 京 from low to high; zero groups and leading zeros are
		// dropped, so 12 3456 0007 0000 0000 reads 12京3456兆7億.
		Assert.Equal("0円", ResultManager.ConvertPopulationText(0));
		Assert.Equal("9999円", ResultManager.ConvertPopulationText(9999));
		Assert.Equal("1万円", ResultManager.ConvertPopulationText(10000));
		Assert.Equal("1万1円", ResultManager.ConvertPopulationText(10001));
		Assert.Equal("1億2345万6789円", ResultManager.ConvertPopulationText(123456789));
		Assert.Equal("9999万9999円", ResultManager.ConvertPopulationText(99999999));
		Assert.Equal("1兆5円", ResultManager.ConvertPopulationText(1000000000005));
		Assert.Equal("12京3456兆7億円", ResultManager.ConvertPopulationText(123456000700000000));
		// The second form keeps only the highest non-zero unit and truncates the rest: 19999 gives
		// 1万, not 2万.
		Assert.Equal("480円", ResultManager.ConvertPopulationText2(480));
		Assert.Equal("9999円", ResultManager.ConvertPopulationText2(9999));
		Assert.Equal("1万円", ResultManager.ConvertPopulationText2(19999));
		Assert.Equal("9999万円", ResultManager.ConvertPopulationText2(99999999));
		Assert.Equal("1億円", ResultManager.ConvertPopulationText2(123456789));
		Assert.Equal("9999億円", ResultManager.ConvertPopulationText2(999999999999));
		Assert.Equal("1兆円", ResultManager.ConvertPopulationText2(1000000000000));
		Assert.Equal("12京円", ResultManager.ConvertPopulationText2(123456000700000000));
	}

	[Fact]
	public void APressWhileAPanelIsMovingIsIgnored()
	{
		// Each of the three openers is checked on a fresh run.
		foreach (string push in new[] { "RecordManager.PushOpenRecordView", "LogManager.PushLogButton", "TrophyManager.PushTrophyButton" })
		{
			Start.Run();
			string printed = Start.Capture(() =>
			{
				Player.Act(push);
				// 0.25 s is inside the opening move, so the second press plays nothing and the
				// panel stays open.
				Engine.Run(0.25);
				Player.Act(push);
				Engine.Run(Player.SecondsAfterAction);
			});
			Assert.Equal(new[] { "rightButtonOpenSE" }, Start.Sounds(printed));
			Assert.Null(GameObject.Find("NendAdFlame"));
			printed = Start.Capture(() =>
			{
				// Two full presses close and then reopen the panel, so the ad frame is absent
				// again at the end.
				Press(push);
				Press(push);
			});
			Assert.Equal(new[] { "rightButtonCloseSE", "rightButtonOpenSE" }, Start.Sounds(printed));
			Assert.Null(GameObject.Find("NendAdFlame"));
		}
	}

	[Fact]
	public void TheLogScreenShowsTheFilledRecordsAndDestroysThePicturesOnClose()
	{
		Records("LogManager.PushLogButton", "LogPanel", "LogInfo");
	}

	[Fact]
	public void TheTrophyScreenShowsTheFilledRecordsAndDestroysThePicturesOnClose()
	{
		Records("TrophyManager.PushTrophyButton", "TrophyPanel", "TrophyInfo");
	}

	static void Records(string push, string panel, string info)
	{
		// Records 1 and 3 are filled and 2 is left empty: the first field picks the baby image,
		// and the other eight fill Line0 to Line7.
		Start.Run("LoadData." + info + "1=2,一,二,三,四,五,六,七,八", "LoadData." + info + "3=5,a,b,c,d,e,f,g,h", push);
		Assert.Equal("babyImg2", Start.Object("Canvas/" + panel + "/Record1/Img").transform.GetChild(0).GetComponent<Image>().sprite.name);
		Assert.Equal("八", Text("Canvas/" + panel + "/Record1/Line7").text);
		// An empty record gets no image and blank lines.
		Assert.Equal(0, Start.Object("Canvas/" + panel + "/Record2/Img").transform.childCount);
		Assert.Equal(string.Empty, Text("Canvas/" + panel + "/Record2/Line0").text);
		Assert.Equal("babyImg5", Start.Object("Canvas/" + panel + "/Record3/Img").transform.GetChild(0).GetComponent<Image>().sprite.name);
		Assert.Equal("a", Text("Canvas/" + panel + "/Record3/Line0").text);
		Assert.Null(GameObject.Find("NendAdFlame"));
		Press(push);
		Assert.False(Start.Object("Canvas/" + panel).activeSelf);
		// Closing destroys the pictures of each filled record, and the balloon returns with the
		// buttons.
		Assert.All(new[] { 1, 3 }, i => Assert.Equal(0, Start.Object("Canvas/" + panel + "/Record" + i + "/Img").transform.childCount));
		Assert.NotNull(GameObject.Find("NendAdFlame"));
		Assert.Equal(Vector3.one, Start.Object("Canvas/BalloonPanel").transform.localScale);
		Press(push);
		// Reopening creates one picture again, not two, since the close removed the old ones.
		Assert.Equal(1, Start.Object("Canvas/" + panel + "/Record1/Img").transform.childCount);
	}
}
