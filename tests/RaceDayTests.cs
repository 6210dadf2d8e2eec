/*
 * Covers the race-day flow. The init scene fixes the order of games, switches on race-day mode and
 * stores each finished game's Times in a slot for that game. The loading scene turns its watch and
 * then loads whichever level Global.NextLevelToLoad names.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceDayTests : GameTest
{
	[Fact]
	public void RaceDayKeepsTheFirstAndLastGamesAndStoresEachGamesTimes()
	{
		Start(GameScenes.RaceGames_Init);
		EngineHost.Step(0.1f);
		IntroRaceDayGameManager manager = IntroRaceDayGameManager.Instance;
		RaceDayStates[] order = Get<RaceDayStates[]>(manager, "_orderGamesRaceDay");
		Assert.Equal(RaceDayStates.StartingGrid, order[0]);
		Assert.Equal(RaceDayStates.PhotoFinish, order[7]);
		// The six middle games must be states 1 to 6 in any order, so they are sorted before
		// comparing.
		Assert.Equal(Enumerable.Range(1, 6), order.Skip(1).Take(6).Select(s => (int)s).OrderBy(s => s));
		Assert.True(Global.RaceDay);
		Assert.Equal(GameScenes.PhotoFinish_Game, Global.NextLevelToLoad);
		Times times = new Times(1);
		Messenger<Times>.Invoke("OnFinishGameOneTime", times);
		// The Times object is stored by reference, in the slot indexed by the first game's state.
		Assert.Same(times, Get<Times[]>(manager, "_resultsTimes")[(int)order[0]]);
		Assert.Equal(1, manager.NumberGameRacePlayed);
		EngineHost.Step(0.1f);
		Assert.Equal(GameScenes.RaceGames_Loading, (GameScenes)Application.loadedLevel);
	}

	[Fact]
	public void WatchTurnsClockwiseThenLetsTheNextGameLoad()
	{
		// Set before the scene starts, because the loading scene loads this level once the watch
		// is done.
		Global.NextLevelToLoad = GameScenes.Menu;
		Start(GameScenes.RaceGames_Loading);
		EngineHost.Step(1);
		// Clockwise shows as a negative z angle: about -100 to -120 degrees after one second.
		Assert.InRange(Find("SecondHand").transform.localEulerAngles.z, -120, -100);
		Assert.Equal(GameScenes.RaceGames_Loading, (GameScenes)Application.loadedLevel);
		// By 3.2 s in total the next level has loaded.
		EngineHost.Step(2.2f);
		Assert.Equal(GameScenes.Menu, (GameScenes)Application.loadedLevel);
	}
}
