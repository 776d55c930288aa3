/*
 * Plays the main screen's sound calls, graphics levels, ad sizing, alert, balloon and singleton
 * lookup through Start.Run and Player.Act, then checks the printed sound lines, component states
 * and sizes. Sounds are compared as the clip names that Start.Sounds pulls from the printed
 * output, in order.
 */
using System.Globalization;
using System.Linq;
using ConstBalloon;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

/// <summary>Sound, graphics level, ad frame and reward button, alert, balloon, singleton.</summary>
public class MainScreenTests
{
	[Fact]
	public void ButtonKeysPlayTheirClipsAndTheBgmStartsAndStops()
	{
		// The last key differs from balloon only in case and falls back to the start clip, so key
		// matching is case sensitive.
		string[] keys = { "start", "nameOK", "selectStatus", "buttonOK", "openR", "closeR", "openC", "closeC", "balloon", "Balloon" };
		// Only the first ten clips are compared, one per key; the BGM is checked on the speaker
		// itself.
		string printed = Start.Run(keys.Select(k => "AudioManager.buttonSE:" + k).Append("AudioManager.StartRoadBGM").ToArray());
		Assert.Equal(new[]
		{
			"startButtonSE", "nameOKButtonSE", "selectStatusButtonSE", "statusOKButtonSE", "rightButtonOpenSE", "rightButtonCloseSE",
			"configButtonOpenSE", "configButtonCloseSE", "balloonSE", "startButtonSE",
		}, Start.Sounds(printed).Take(keys.Length));
		AudioSource speaker = Start.Find<AudioSource>();
		// One of four road tracks is chosen, so only the pattern is fixed.
		Assert.Matches("^RoadBGM[1-4]$", speaker.clip.name);
		Assert.True(speaker.isPlaying);
		Player.Act("AudioManager.StartMainBGM");
		Assert.Equal(("MainBGM", true), (speaker.clip.name, speaker.isPlaying));
		Player.Act("AudioManager.StopBGM");
		Assert.False(speaker.isPlaying);
	}

	[Fact]
	public void NumberedEffectsPlayTheirClipsAndFallBackToTheStartClip()
	{
		string[] actions =
		{
			"WhiteOut:1", "WhiteOut:2", "WhiteOut:3", "Challenge:1", "Challenge:2", "Challenge:3", "Challenge:0", "PopUpStatus:1", "PopUpStatus:2",
			"PopUpStatus:3", "Staging:1", "Staging:2", "Staging:3", "Staging:4", "Staging:5", "Staging:6", "Result:1", "Result:2", "Result:3",
			"GetTrophySE", "AlertPanelSE", "BadSE", "StrongNewGameSE:1", "StrongNewGameSE:7",
		};
		// Each numbered effect falls back to startButtonSE just outside its range (WhiteOut 3,
		// Challenge 0, PopUpStatus 3, Staging 6, Result 3); StrongNewGameSE 1 and 7 each play a
		// single emergency clip.
		Assert.Equal(new[]
		{
			"whiteOut1", "whiteOut2", "startButtonSE", "challengeSE", "successSE", "failedES", "startButtonSE", "popUpStatus", "popUpStatus",
			"startButtonSE", "serifSE", "nonObjSE", "otherObjSE", "jobSE", "lifeSE", "startButtonSE", "resultTextSE", "resultScoreSE", "startButtonSE",
			"getTrophySE", "alertPanelSE", "badSE", "emergencySE", "emergencySE",
		}, Start.Sounds(Start.Run(actions.Select(a => "AudioManager." + a).ToArray())));
	}

	[Fact]
	public void TheDrumSequencePlaysOnTheClock()
	{
		// Lines read "sound: name at time ..."; the time is parsed with the invariant culture so
		// that the decimal point reads the same everywhere.
		string[] lines = Start.Run("AudioManager.StrongNewGameSE:2").Split('\n').Where(l => l.StartsWith("sound: ")).ToArray();
		Assert.Equal(new[] { "emergencySE", "resultScoreSE", "resultScoreSE", "resultScoreSE", "lastDrumSE" }, Start.Sounds(string.Join("\n", lines)));
		double[] times = lines.Select(l => double.Parse(l.Split(" at ")[1].Split(' ')[0], CultureInfo.InvariantCulture)).ToArray();
		// Offsets from the first clip: the drums start 0.25 after the emergency clip and then
		// follow every 0.2, compared to hundredths.
		Assert.Equal(new[] { 0, 0.25, 0.45, 0.65, 0.85 }, times.Select(t => System.Math.Round(t - times[0], 2)));
	}

	[Fact]
	public void OnlyGraphicsLevelZeroKeepsTheLightShaderAndAntialiasing()
	{
		// Start.Run restores the statics, so each level is applied to a fresh start.
		Start.Run("LoadData2.GameLightweightLv=0");
		Assert.True(Start.Find<Light>().enabled);
		Assert.Equal("Standard", Start.Find<Renderer>().material.shader.name);
		Assert.True(Camera.main.GetComponent<Antialiasing>().enabled);
		Start.Run("LoadData2.GameLightweightLv=1");
		Assert.False(Start.Find<Light>().enabled);
		Assert.Equal("Mobile/Bumped Diffuse", Start.Find<Renderer>().material.shader.name);
		Assert.False(Camera.main.GetComponent<Antialiasing>().enabled);
	}

	static (float frame, float parent, float scale) Ad(int height)
	{
		// Screen is among the statics that Start.Run restores, so each height starts from a fresh
		// scene.
		Start.Run("Screen.height=" + height);
		return (((RectTransform)Start.Find<NendAdLargeScaleFlame>().transform).sizeDelta.y,
			((RectTransform)Start.Find<NendAdLargeScaleParentPanel>().transform).sizeDelta.y,
			Start.Find<NendAdLargeScale>().transform.localScale.x);
	}

	[Fact]
	public void TheAdFrameIsSizedToTheScreenAndItsButtonOpensTheRewardPanel()
	{
		// The large ad is 250 high in the scene.
		var (frame, parent, scale) = Ad(400);
		Assert.Equal((0f, 0f), (frame, parent));
		Assert.Equal(101.248 / 250, scale, 5);
		(frame, parent, scale) = Ad(1000);
		Assert.Equal((0f, 0f), (frame, parent));
		Assert.Equal(253.12 / 250, scale, 5);
		(frame, parent, scale) = Ad(1920);
		// At 1920 that share would be 486, so the scale is capped at 270 and the frame and parent
		// turn negative; the parent is 0.9 of the frame here (213.84 = 0.9 × 237.6), as it is at
		// height 100.
		Assert.Equal(-237.6, frame, 3);
		Assert.Equal(-213.84, parent, 3);
		Assert.Equal(270.0 / 250, scale, 5);
		// After a fresh run, the frame's button creates a panel that is then found by the name
		// RewordPanel.
		Start.Run("NendAdLargeScaleFlame.PushRewordPanel");
		Assert.NotNull(GameObject.Find("RewordPanel"));
	}

	[Fact]
	public void TheAdFrameKeepsToItsLowerBounds()
	{
		// 100 high: every size is below its lower bound (60, 54, 54); 1920 above shows the upper ones.
		var (frame, parent, scale) = Ad(100);
		Assert.Equal(32.0, frame, 3);
		Assert.Equal(28.8, parent, 3);
		Assert.Equal(54.0 / 250, scale, 5);
	}

	[Fact]
	public void ATapRemovesTheAlertPanel()
	{
		// After the tap, both the panel object and its AlertTouchPanel component are gone.
		Start.Run("tap:AlertPanel");
		Assert.Null(GameObject.Find("AlertPanel"));
		Assert.Null(Start.Find<AlertTouchPanel>());
	}

	[Fact]
	public void EachTapOnTheBalloonShowsATalkAndPlaysItsClip()
	{
		string printed = Start.Run("tap:BalloonPanel", "tap:BalloonPanel");
		Assert.Equal(new[] { "balloonSE", "balloonSE" }, Start.Sounds(printed));
		// Takes the text between the first pair of quotes on each printed change of the balloon
		// text.
		string[] shown = printed.Split('\n').Where(l => l.StartsWith("  Canvas/BalloonPanel/Text: ")).Select(l => l.Split('"')[1]).ToArray();
		Assert.Equal(string.Empty, shown[0]);
		Assert.All(shown.Skip(1), talk => Assert.Contains(talk, StartDisplayTalk.Talk));
		// Three texts for two taps: the first is empty, and each later one comes from the talk
		// list.
		Assert.Equal(3, shown.Length);
	}

	[Fact]
	public void TheSingletonFindsTheScenesComponentOnceAndSearchesAgainWhenItIsDestroyed()
	{
		Start.Run();
		AudioManager audio = Start.Find<AudioManager>();
		Assert.Same(audio, SingletonMonoBehaviour<AudioManager>.Instance);
		Assert.Same(audio, SingletonMonoBehaviour<AudioManager>.Instance);
		// Capture is used rather than Run because Start.Run fails on any printed Error line, and
		// this lookup is expected to print one.
		string printed = Start.Capture(() => Assert.Null(SingletonMonoBehaviour<ResultManager>.Instance));
		Assert.Contains("Error: ResultManageris nothing", printed);
		// Destroying the found object makes the next lookup print its message and return null
		// instead of the old instance; a new scene's component is then found afresh.
		Object.Destroy(audio.gameObject);
		printed = Start.Capture(() => Assert.Null(SingletonMonoBehaviour<AudioManager>.Instance));
		Assert.Contains("AudioManageris nothing", printed);
		Start.Run();
		Assert.Same(Start.Find<AudioManager>(), SingletonMonoBehaviour<AudioManager>.Instance);
	}
}
