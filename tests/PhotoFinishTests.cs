using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PhotoFinishTests : GameTest
{
	private static PhotoFinishGameManager Game()
	{
		return Object.FindObjectOfType<PhotoFinishGameManager>();
	}

	[Fact]
	public void IntroHoldsTheGameUntilStart()
	{
		Start(GameScenes.PhotoFinish_Init);
		EngineHost.Step(1);
		Assert.Null(Find("Game"));
		EngineHost.Tap("Start");
		EngineHost.Step(0.1f);
		Assert.Null(Find("Intro"));
		Assert.NotNull(Get<IntroPhotoFinishGameManager>(Game(), "_introManager"));
	}

	// One race-day Photo Finish: its cars, then the race-day results, and Menu leaves race day.
	[Fact]
	public void RaceDayPhotoFinishEndsOnTheResultsWithNoFurtherCar()
	{
		Start(GameScenes.RaceGames_Init);
		EngineHost.Step(0.1f);
		EngineHost.Tap("Start");
		EngineHost.Step(30);
		Assert.True(Said("ContextualText: Challenge  1 / 8") && Said("ContextualText: Ready"));
		Assert.Equal(3, Find("ResultsTimes").GetComponent<Text>().text.Split("  ").Length);
		// The sound takes each started car's number: a fourth car would come after the results.
		Assert.False(Said("CarNumber 4"));
		EngineHost.Tap("Menu");
		EngineHost.Step(0.1f);
		Assert.Equal(GameScenes.Menu, (GameScenes)Application.loadedLevel);
		Assert.False(Global.RaceDay);
		Assert.False(IntroRaceDayGameManager.Instance);
		Assert.Equal("mainMenuSpline", Find("Camera").GetComponent<FluffyUnderware.Curvy.FollowSpline>().Spline.name);
	}

	// The clock of one car at a time: a late press is positive, an early one negative, and a car
	// with no press is sent away; the next car comes after the pause until Times is full.
	[Fact]
	public void ClockScoresEachCarAndSendsTheNext()
	{
		TimeManagerPhotoFinish clock = Scenes.Set(new GameObject("Clock").AddComponent<TimeManagerPhotoFinish>(), "_timeBetweenCars", 0.5f, "_timeToDeleteCar", 1f);
		Times times = new Times(3);
		clock.InitTimes(ref times);
		int car = -1, deleted = 0, finished = 0;
		Callback<int> onStart = c => car = c;
		Callback onDelete = () => deleted++, onFinish = () => finished++;
		Messenger<int>.AddListener("OnCarStart", onStart);
		Messenger.AddListener("OnCarDeleteLine", onDelete);
		Messenger.AddListener("OnFinishGame", onFinish);
		clock.StartTimer();
		EngineHost.Step(0.5f);
		Assert.Equal(0, car);
		clock.StartCar();
		EngineHost.Step(1);
		clock.CrossFinishLine();
		EngineHost.Step(0.25f);
		clock.FinishCrossFinishLine();
		EngineHost.Step(0.5f);
		Assert.Equal(1, car);
		clock.StartCar();
		clock.PressedBeforeCrossFinishLine();
		EngineHost.Step(0.5f);
		Assert.Equal(-0.5f, clock.GetTimeAfterCrossing(), 3);
		clock.FinishPressedBeforeCrossFinishLine();
		EngineHost.Step(0.5f);
		clock.StartCar();
		clock.CrossFinishLine();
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
		Assert.InRange(times.GetTimes()[2], 1, 1.02f);
		Assert.Equal(2, car);
		Assert.Equal(1, finished);
	}
}
