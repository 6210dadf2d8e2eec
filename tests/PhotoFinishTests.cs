/*
 * Drives the Photo Finish mini-game in scene-level tests: each test starts a scene, steps
 * simulated time, taps named buttons, then checks found objects, private fields read through Get,
 * or the lines collected by Said. Game, PlayPractice and Results are shared by several tests.
 * PlayPractice opens the intro scene and taps Start, so the tests that call it begin in the
 * practice game. The last test sets up the per-car clock alone on a bare GameObject, with no
 * scene, and drives it by hand.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PhotoFinishTests : GameTest
{
	/// <summary>
	/// Searched for on every call rather than stored, so after a scene load it finds the manager of
	/// the newly loaded scene.
	/// </summary>
	private static PhotoFinishGameManager Game()
	{
		return Object.FindObjectOfType<PhotoFinishGameManager>();
	}

	private static void PlayPractice()
	{
		Start(GameScenes.PhotoFinish_Init);
		// The short step lets the intro scene come up before Start is tapped.
		EngineHost.Step(0.1f);
		EngineHost.Tap("Start");
	}

	private static string Results()
	{
		// Each car's time sits in this one text, separated by two spaces, which is how the tests
		// split it.
		return Find("ResultsTimes").GetComponent<Text>().text;
	}

	[Fact]
	public void IntroHoldsTheGameUntilStart()
	{
		Start(GameScenes.PhotoFinish_Init);
		EngineHost.Step(1);
		// A full second after loading there is still no Game object: nothing past the intro runs
		// until Start is tapped.
		Assert.Null(Find("Game"));
		EngineHost.Tap("Start");
		EngineHost.Step(0.1f);
		Assert.Null(Find("Intro"));
		// The game manager keeps the intro manager in its private _introManager field, read here
		// through Get.
		Assert.NotNull(Get<IntroPhotoFinishGameManager>(Game(), "_introManager"));
	}

	// Car 1 is snapped early, car 2 at its crossing, and cars 3 to 5 are left to leave.
	[Fact]
	public void PracticeRoundScoresFiveCarsAndShowsTheResults()
	{
		PlayPractice();
		// At 2.7 s car 1 has not reached the line, so its snap gives a negative time, checked in
		// times[0].
		EngineHost.Step(2.7f);
		EngineHost.Tap("Snap");
		int crossings = 0;
		// Car 1 still crosses after its early snap, so the second crossing is car 2's, and
		// snapping there gives exactly 0.000.
		Callback snapAtCrossing = () => { if (++crossings == 2) EngineHost.Tap("Snap"); };
		Messenger.AddListener("OnCarCrossFinishLine", snapAtCrossing);
		EngineHost.Step(40);
		Messenger.RemoveListener("OnCarCrossFinishLine", snapAtCrossing);
		Assert.True(Said("Attempt 1 / 5") && Said("Wait for the car") && Said("Attempt 5 / 5"));
		Assert.True(Said("Feedback: Perfect!") && Said("Sound PerfectCrowd: plays") && Said("Flash: animation plays"));
		Assert.NotNull(Find("GhostCar(Clone)"));
		Assert.Null(Find("Game"));
		// One entry per car, five in practice.
		string[] times = Results().Split("  ");
		Assert.Equal(5, times.Length);
		Assert.StartsWith("-", times[0]);
		Assert.Equal("0.000", times[1]);
		// Cars 3 to 5 had no snap at all, and each must still get a time between 1.5 and 1.6.
		Assert.All(times.Skip(2), time => Assert.InRange(float.Parse(time), 1.5f, 1.6f));
	}

	[Fact]
	public void EachBandGivesItsTextAndSound()
	{
		Start(GameScenes.PhotoFinish_Game);
		// The last word of each entry is the sound name that must be logged for that band.
		string[] expected = { "Too early FeedbackPoor", "Early FeedbackGood", "Close FeedbackGood", "Perfect! FeedBackPerfect", "Close FeedbackGood", "Late FeedbackGood", "Too late FeedbackPoor" };
		float[] times = { -1, -0.2f, -0.05f, 0, 0.05f, 0.2f, 1 };
		for (int i = 0; i < 7; i++)
		{
			// Clearing the captured output before each call lets Said see only the sound of the
			// current band.
			Output.GetStringBuilder().Clear();
			// Only first words are compared, so "Too early" and "Too late" both read as "Too". The
			// full strings are checked in the next test.
			Assert.Equal(expected[i].Split(' ')[0], Game().GetPerformanceFromTime(times[i]).Split(' ')[0]);
			Assert.True(Said("Sound " + expected[i].Split(' ').Last() + ": plays"));
		}
	}

	// Each band takes its lower edge and leaves out its upper one.
	[Fact]
	public void BandEdgesAndATimeInNoBand()
	{
		Start(GameScenes.PhotoFinish_Game);
		Assert.Equal("Too early", Game().GetPerformanceFromTime(-0.30001f));
		Assert.Equal("Early", Game().GetPerformanceFromTime(-0.3f));
		// -0.03 is the lower edge of Perfect!. On the late side, 0.03 already belongs to Close.
		Assert.Equal("Perfect!", Game().GetPerformanceFromTime(-0.03f));
		Assert.Equal("Close", Game().GetPerformanceFromTime(0.03f));
		// Just under 0.3 is still Late, and 0.3 itself starts Too late.
		Assert.Equal("Late", Game().GetPerformanceFromTime(0.29999f));
		Assert.Equal("Too late", Game().GetPerformanceFromTime(0.3f));
		Output.GetStringBuilder().Clear();
		// NaN compares false against every edge, so it falls in no band: the result is an empty
		// string and no sound is logged.
		Assert.Equal("", Game().GetPerformanceFromTime(float.NaN));
		Assert.False(Said("Sound"));
	}

	[Fact]
	public void PracticeRunsUpToTheMaximumThenShowTheResults()
	{
		PlayPractice();
		EngineHost.Step(0.1f);
		IntroPhotoFinishGameManager intro = Object.FindObjectOfType<IntroPhotoFinishGameManager>();
		// Each finished attempt is reported with a Times object. After two reports the intro
		// manager is on try 3.
		Messenger<Times>.Invoke("OnFinishGameOneTime", new Times(1));
		Messenger<Times>.Invoke("OnFinishGameOneTime", new Times(1));
		Assert.Equal(3, intro.GetNumTries());
		Assert.Null(Find("Results"));
		// The third report brings up Results in the same call, with no step in between.
		Messenger<Times>.Invoke("OnFinishGameOneTime", new Times(1));
		Assert.NotNull(Find("Results"));
		Assert.Null(Find("Game"));
	}

	[Fact]
	public void RestartReloadsTheSceneAndMenuOpensOnPractice()
	{
		PlayPractice();
		EngineHost.Step(0.1f);
		// Restart reloads the intro scene, which the returning Intro object confirms.
		EngineHost.Tap("Restart");
		EngineHost.Step(0.1f);
		Assert.Equal(GameScenes.PhotoFinish_Init, (GameScenes)Application.loadedLevel);
		Assert.NotNull(Find("Intro"));
		// GoToGame takes the scene index as an int.
		Object.FindObjectOfType<wellevio.ui.IntroGamePreloader>().GoToGame((int)GameScenes.Menu);
		EngineHost.Step(0.2f);
		Assert.Equal(GameScenes.Menu, (GameScenes)Application.loadedLevel);
		// Arriving from practice, the menu camera follows practiceSpline.
		Assert.Equal("practiceSpline", Find("Camera").GetComponent<FluffyUnderware.Curvy.FollowSpline>().Spline.name);
	}

	[Fact]
	public void CarGetsAWhiteOrYellowHelmet()
	{
		Start(GameScenes.PhotoFinish_Game);
		EngineHost.Step(0.1f);
		// Single throws unless HelmetHolder has exactly one child, the spawned helmet.
		Transform helmet = Find("HelmetHolder").transform.Cast<Transform>().Single();
		Assert.Contains(helmet.name, new[] { "White_helmet(Clone)", "Yellow_helmet(Clone)" });
		// The helmet sits at the holder's origin.
		Assert.Equal(Vector3.zero, helmet.localPosition);
	}

	[Fact]
	public void MiniMapShowsTwoCarsAtTheirSpeedAndFreesThemPastTheDeleteMark()
	{
		Start(GameScenes.PhotoFinish_Game);
		EngineHost.Step(1.1f);
		MiniMapController map = Object.FindObjectOfType<MiniMapController>();
		GameObject car1 = Get<GameObject>(map, "_car1");
		map.MoveCar(0);
		map.MoveCar(1);
		Assert.True(Get<GameObject>(map, "_car2").activeSelf);
		EngineHost.Step(0.5f);
		float x1 = car1.transform.localPosition.x;
		map.MoveCar(2);
		Assert.Equal(x1, car1.transform.localPosition.x);
		float velocity = Get<CarPhotoFinish[]>(Game(), "_carsPlaying")[0].Velocity;
		// The mini-map position grows with the car's Velocity: after 0.5 s, x must lie between 0.4
		// and 0.5 times it, for example 4 to 5 when Velocity is 10.
		Assert.InRange(x1, velocity * 0.4f, velocity * 0.5f);
		while (car1.activeSelf) EngineHost.Step(1 / 60f);
		Assert.True(car1.transform.localPosition.x > 130);
	}

	// One race-day Photo Finish: its cars, then the race-day results, and Menu leaves race day.
	[Fact]
	public void RaceDayPhotoFinishEndsOnTheResultsWithNoFurtherCar()
	{
		Start(GameScenes.RaceGames_Init);
		EngineHost.Step(0.1f);
		EngineHost.Tap("Start");
		// Thirty seconds is long enough for the race-day cars to run and the results to show.
		EngineHost.Step(30);
		Assert.True(Said("ContextualText: Challenge  1 / 8") && Said("ContextualText: Ready"));
		// Three entries: the race-day round scores three cars, not the five of practice.
		Assert.Equal(3, Find("ResultsTimes").GetComponent<Text>().text.Split("  ").Length);
		// The sound takes each started car's number: a fourth car would come after the results.
		Assert.False(Said("CarNumber 4"));
		EngineHost.Tap("Menu");
		// Every child of the race-day manager moves to the new root, not only every other one.
		Assert.Same(Find("RaceDayPreloader").transform.parent, Find("Results").transform.parent);
		// This step lets the Menu scene finish loading.
		EngineHost.Step(0.1f);
		Assert.Equal(GameScenes.Menu, (GameScenes)Application.loadedLevel);
		Assert.False(Global.RaceDay);
		// Instance is tested as a bool. Unity's object check makes that false once the manager is
		// destroyed.
		Assert.False(IntroRaceDayGameManager.Instance);
		Assert.Equal("mainMenuSpline", Find("Camera").GetComponent<FluffyUnderware.Curvy.FollowSpline>().Spline.name);
	}

	// The clock of one car at a time: a late press is positive, an early one negative, and a car
	// with no press is sent away; the next car comes after the pause until Times is full.
	[Fact]
	public void ClockScoresEachCarAndSendsTheNext()
	{
		// Scenes.Set writes the private fields by name: 0.5 s between cars, and 1 s before a car
		// with no press is deleted.
		TimeManagerPhotoFinish clock = Scenes.Set(new GameObject("Clock").AddComponent<TimeManagerPhotoFinish>(), "_timeBetweenCars", 0.5f, "_timeToDeleteCar", 1f);
		Times times = new Times(3);
		// Times is passed by ref and filled as cars are scored. Its three slots mean three cars.
		clock.InitTimes(ref times);
		int car = -1, deleted = 0, finished = 0;
		Callback<int> onStart = c => car = c;
		Callback onDelete = () => deleted++, onFinish = () => finished++;
		Messenger<int>.AddListener("OnCarStart", onStart);
		Messenger.AddListener("OnCarDeleteLine", onDelete);
		Messenger.AddListener("OnFinishGame", onFinish);
		clock.StartTimer();
		// After the 0.5 s pause, car 0 starts.
		EngineHost.Step(0.5f);
		Assert.Equal(0, car);
		clock.StartCar();
		EngineHost.Step(1);
		clock.CrossFinishLine();
		EngineHost.Step(0.25f);
		// The press came 0.25 s after the crossing, which gives times[0] a value of +0.25.
		clock.FinishCrossFinishLine();
		EngineHost.Step(0.5f);
		Assert.Equal(1, car);
		clock.StartCar();
		// Here the press comes first, so the clock runs negative until the crossing: 0.5 s later
		// it reads -0.5.
		clock.PressedBeforeCrossFinishLine();
		EngineHost.Step(0.5f);
		Assert.Equal(-0.5f, clock.GetTimeAfterCrossing(), 3);
		clock.FinishPressedBeforeCrossFinishLine();
		EngineHost.Step(0.5f);
		clock.StartCar();
		clock.CrossFinishLine();
		// With no press the car is deleted 1 s after crossing. At 0.9 s it is still there, and
		// after 1.1 s it is gone.
		EngineHost.Step(0.9f);
		Assert.Equal(0, deleted);
		EngineHost.Step(0.2f);
		Assert.Equal(1, deleted);
		clock.FinishCrossFinishLine();
		EngineHost.Step(0.5f);
		Messenger<int>.RemoveListener("OnCarStart", onStart);
		Messenger.RemoveListener("OnCarDeleteLine", onDelete);
		Messenger.RemoveListener("OnFinishGame", onFinish);
		Assert.Equal(0.25f, times.GetTimes()[0], 3);
		Assert.Equal(-0.5f, times.GetTimes()[1], 3);
		// The unpressed car is recorded at about the delete delay, within one step of slack.
		Assert.InRange(times.GetTimes()[2], 1, 1.02f);
		// The car index stays at 2. With Times full no fourth car starts, and OnFinishGame fires
		// once.
		Assert.Equal(2, car);
		Assert.Equal(1, finished);
	}
}
