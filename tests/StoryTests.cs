/*
 * Runs the start with chosen names, hashes and spirits, then checks the story text in
 * CurrentState, the parts handed to the StagingManager, the trait totals and the drawn job against
 * the StatusList table. Later cases call SentenceManager by name to rebuild the story from a given
 * part or to record a job's result, then check the bits stored in LoadData.AlreadyJobLog and the
 * trophy queued.
 */
using System.Linq;
using DataManager;
using Xunit;

/// <summary>The life story, and the job's result recorded.</summary>
public class StoryTests
{
	/// <summary>
	/// Baseline hash for the cases that pass one; its digits at index 7 and 8 read 44, where the
	/// third result case reads 43.
	/// </summary>
	const string DefaultHash = "1235012445801235000123500153400000135000000";

	static int TraitSum()
	{
		// Counts the traits as the public int fields of CurrentState whose names start with a
		// capital letter; any other such int field would change the sum.
		return typeof(CurrentState).GetFields().Where(f => f.FieldType == typeof(int) && char.IsUpper(f.Name[0])).Sum(f => (int)f.GetValue(null));
	}

	static int TotalEntries(string[][][] staging)
	{
		// Null scenes are skipped, so a story with fewer scenes can still be counted.
		return staging.Where(scene => scene != null).Sum(scene => scene.Length);
	}

	[Fact]
	public void TheStoryIsBuiltFromTheNameHashAndSpiritAndHandedToTheStaging()
	{
		string printed = Start.Run("CurrentState.name=花子", "CurrentState.statusHash=9876543210987654321098765432109876543210");
		// The name leads the story, and the text has the pre-job praise joined directly to the
		// job.
		Assert.StartsWith("花子は まず ", CurrentState.resultText);
		Assert.Contains(CurrentState.currentPreJobGood + CurrentState.currentJob + "に なることが", CurrentState.resultText);
		Assert.Matches("^生活[0-9]+$", CurrentState.currentLife);
		Assert.Contains(CurrentState.currentLife, CurrentState.resultText);
		Assert.Contains("changed CurrentState.currentJobID = " + CurrentState.currentJobID, printed);
		Assert.Contains("changed CurrentState.strongNewGameProbability", printed);
		StagingManager staging = Start.Find<StagingManager>();
		Assert.Equal("花子", staging.babyName);
		// The first five sentence parts, joined, give back the whole story.
		Assert.Equal(CurrentState.resultText, string.Concat(staging.sentenceBox.Take(5)));
		Assert.NotNull(staging.stagingInfoBox[0]);
		string other = CurrentState.resultText;
		// The same name with the restored hash gives a different story, so the hash drives the
		// content.
		Start.Run("CurrentState.name=花子");
		Assert.NotEqual(other, CurrentState.resultText);
		// An empty name falls back to a default name.
		Start.Run("CurrentState.name=");
		Assert.StartsWith("太郎は まず ", CurrentState.resultText);
	}

	[Fact]
	public void EachStoryRaisesTheTraitsBy25Points()
	{
		// The first rolls read 00, 55 and 99: five +1s, +2 +2 +1, and a single +5.
		foreach (string hash in new[] { "0000000000000000000000000000000000", "5555555555555555555555555555555555", "9999999999999999999999999999999999" })
		{
			Start.Run("CurrentState.statusHash=" + hash);
			Assert.Equal(25, TraitSum());
		}
		// Rebuilding from part 3 adds another 25 on top, so a partial rebuild does not reset the
		// traits.
		Start.Run("SentenceManager.StartMethod:3");
		Assert.Equal(50, TraitSum());
	}

	[Fact]
	public void TheJobIsDrawnOnlyAmongTheRowsThatTheTraitsMeet()
	{
		foreach (string hash in new[] { DefaultHash, "9876543210987654321098765432109876543210", "4444412345678901234567890123456789012345" })
		{
			Start.Run("CurrentState.statusHash=" + hash);
			DataRow row = new SqliteDatabase("GameFour2.db").ExecuteQuery("SELECT * FROM StatusList WHERE ID = " + CurrentState.currentJobID + ";")[0];
			// Each StatusList column but ID is a minimum that the matching trait must reach; the
			// field is looked up by the column's name.
			foreach (string trait in row.Keys.Where(k => k != "ID"))
			{
				Assert.True((int)row[trait] <= (int)typeof(CurrentState).GetField(trait).GetValue(null), trait);
			}
		}
	}

	[Fact]
	public void TheSpiritChangesTheDice()
	{
		// The default hash and no traits give a dice of 244 % 99 = 46 (no bonus) and 458 % 199 - 100 = -40;
		// God adds 70 to the dice, 116, whose bonus is 350.
		Start.Run();
		Assert.Equal(-40f, CurrentState.strongNewGameProbability);
		Start.Run("CurrentState.spirit=God");
		// The God bonus of 350 plus the -40 gives 310.
		Assert.Equal(310f, CurrentState.strongNewGameProbability);
		Start.Run("CurrentState.strongNewGameCount=1", "CurrentState.spirit=God");
		// One earlier rewind makes the chance 0, even with God.
		Assert.Equal(0f, CurrentState.strongNewGameProbability);
	}

	[Fact]
	public void APartialRebuildKeepsTheEarlierParts()
	{
		Start.Run();
		// Copied with ToArray because the manager's array is read again after the rebuild.
		string[] before = Start.Find<StagingManager>().sentenceBox.ToArray();
		Player.Act("SentenceManager.StartMethod:3");
		string[] after = Start.Find<StagingManager>().sentenceBox;
		// StartMethod:3 keeps indexes 0 and 1 and rebuilds index 2, so part n starts at index n -
		// 1; index 4 names the job.
		Assert.Equal(before.Take(2), after.Take(2));
		Assert.NotEqual(before[2], after[2]);
		Assert.StartsWith(before[0] + before[1], CurrentState.resultText);
		Assert.Contains("職業" + CurrentState.currentJobID, after[4]);
		// StartMethod:1 therefore rebuilds from index 0.
		Player.Act("SentenceManager.StartMethod:1");
		Assert.NotEqual(before[0], Start.Find<StagingManager>().sentenceBox[0]);
	}

	[Fact]
	public void ASpecialNameTakesItsOwnPath()
	{
		// A special name fixes the job at 524, and pattern 1 picks its own ending line and closing
		// text.
		Start.Run("CurrentState.specialName=true", "CurrentState.specialJobId=524", "CurrentState.specialSentencePattern=1", "CurrentState.specialNameStatus[1]=伝説");
		Assert.Equal(524, CurrentState.currentJobID);
		Assert.Equal("物語は続く……", CurrentState.currentLife);
		Assert.EndsWith("そして いつか 職業524に なることを 夢見て……", CurrentState.resultText);
		// Each staging entry's first field is the single special status.
		Assert.All(Start.Find<StagingManager>().stagingStatusBox.Where(s => s != null).SelectMany(s => s), entry => Assert.Equal("伝説", entry[0]));
		Start.Run("CurrentState.specialName=true", "CurrentState.specialJobId=524", "CurrentState.specialSentencePattern=2", "CurrentState.specialNameStatus=伝説,神,光");
		Assert.Equal("――おしまい", CurrentState.currentLife);
		Assert.Contains("――それからの ことを 知るものは 多く ありません しかし 職業524として", CurrentState.resultText);
		// Pattern 2 uses no pre-job praise and draws statuses only from the three given.
		Assert.Equal(string.Empty, CurrentState.currentPreJobGood);
		Assert.All(Start.Find<StagingManager>().stagingStatusBox.Where(s => s != null).SelectMany(s => s), entry => Assert.Contains(entry[0], new[] { "伝説", "神", "光" }));
	}

	[Fact]
	public void TheLighterMemoryCountGivesFewerBiggerEntries()
	{
		Start.Run("CurrentState.spirit=God");
		string story = CurrentState.resultText;
		int entries = TotalEntries(Start.Find<StagingManager>().stagingStatusBox);
		// A memory count of 10 leaves the story text unchanged and only changes how the staging is
		// split into entries.
		Start.Run("CurrentState.spirit=God", "LoadData2.CountMaxOfviewStatusText=10");
		Assert.Equal(story, CurrentState.resultText);
		Assert.True(TotalEntries(Start.Find<StagingManager>().stagingStatusBox) < entries);
	}

	[Fact]
	public void WritingTheResultSetsTheJobsBitAndQueuesItsTrophyOnce()
	{
		// One success, then one failure, of the same job.
		Start.Run("SentenceManager.writeJobIdToData:S", "SentenceManager.writeJobIdToData:F");
		int job = CurrentState.currentJobID;
		// The default hash pairs bad (1) for a failure with good (4) for a success.
		Assert.Equal(5, LoadData.AlreadyJobLog[job]);
		Assert.Equal(1, CurrentState.currentPreJob);
		Assert.Equal(new[] { new[] { "Job", job.ToString() } }, CurrentState.trophyStock);
	}

	[Fact]
	public void TheResultBitsMoveAsTheCodeSays()
	{
		// Before → after for a success and a failure, with the pre-job pairs bad/good (default
		// hash) and normal/good (digits 7 and 8 read 43).
		var cases = new[]
		{
			(DefaultHash, "S", new[] { 4, 5, 6, 7, 4, 5, 6 }, 3),
			(DefaultHash, "F", new[] { 1, 1, 3, 3, 5, 5, 7 }, 1),
			("1235012435801235000123500153400000135000000", "F", new[] { 2, 3, 2, 3, 6, 7, 6 }, 2),
		};
		// after[before] is the stored value for each before from 0 to 6; each case ORs in one bit,
		// 4 for good, 1 for bad or 2 for normal, so the default-hash failure from 2 gives 2 | 1 =
		// 3.
		foreach (var (hash, val, after, preJob) in cases)
		{
			for (int before = 0; before <= 7; before++)
			{
				Start.Run("CurrentState.statusHash=" + hash);
				LoadData.AlreadyJobLog[CurrentState.currentJobID] = before;
				Player.Act("SentenceManager.writeJobIdToData:" + val);
				// At 7 every bit is already set, so the value stays and currentPreJob becomes -1
				// instead.
				Assert.Equal(before == 7 ? 7 : after[before], LoadData.AlreadyJobLog[CurrentState.currentJobID]);
				// Otherwise currentPreJob is 3, 1 or 2, and the bit it sets is 1 << (preJob - 1).
				Assert.Equal(before == 7 ? -1 : preJob, CurrentState.currentPreJob);
				// A trophy is queued only when the job had no bits before.
				Assert.Equal(before == 0, CurrentState.trophyStock != null);
			}
		}
	}
}
