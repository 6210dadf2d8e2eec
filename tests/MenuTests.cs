using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using FluffyUnderware.Curvy.Examples;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void BootSeedsWhatIsMissingThenShowsTheLogosAndLoadsTheMenu()
	{
		Saves().SetVariable("UniqueID", "kept");
		Start(GameScenes.Preloader);
		EngineHost.Step(0.1f);
		Assert.IsType<StatsSaveData>(Saves().GetObjectVariable("TimesData"));
		Assert.Equal("kept", Saves().GetStringVariable("UniqueID"));
		Assert.Equal(5, ((Dictionary<GameScenes, int>)Saves().GetObjectVariable("NumPlayedGames")).Count);
		Assert.True(Said("Sound Background: Track 1") && Said("Sound Background: Volume 100") && Said("Analytics: session starts") && Said("Social: signed in"));
		EngineHost.Step(4);
		Assert.Equal(0, Find("Splash").GetComponent<CanvasGroup>().alpha);
		Assert.Equal(1, Find("Logo1").GetComponent<CanvasGroup>().alpha);
		EngineHost.Step(4);
		Assert.Equal(0, Application.loadedLevel);
		EngineHost.Step(1);
		Assert.Equal((int)GameScenes.Menu, Application.loadedLevel);
	}

	// A competition server on this machine, reached through http_proxy.
	[Theory]
	[InlineData("{\"competition\": true}", true)]
	[InlineData("", false)]
	public void CompetitionAnswerDecidesThePopup(string answer, bool shown)
	{
		TcpListener server = new TcpListener(IPAddress.Loopback, 0);
		server.Start();
		new Thread(() =>
		{
			using (Socket client = server.AcceptSocket())
			{
				client.Receive(new byte[4096]);
				client.Send(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + answer.Length + "\r\nConnection: close\r\n\r\n" + answer));
			}
		}) { IsBackground = true }.Start();
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port);
		Start(GameScenes.Preloader);
		EngineHost.Step(9);
		server.Stop();
		Assert.Equal(shown, Find("EnterCompetitionPopup") != null);
		Assert.Equal(!shown, Find("MainMenu").GetComponent<CanvasGroup>().blocksRaycasts);
		if (!shown) return;
		EngineHost.Tap("EnterCompetition");
		EngineHost.Step(0.1f);
		Assert.True(SingletonGameObject<FullGameManager>.instance.ShowedCompetitionPopup);
		Assert.True(Find("MainMenu").GetComponent<CanvasGroup>().blocksRaycasts);
		Assert.Null(Find("EnterCompetitionPopup"));
	}

	[Fact]
	public void PauseAndQuitSaveAndTheNextStartReadsTheSaveBack()
	{
		Start(GameScenes.Preloader);
		EngineHost.Step(0.1f);
		string file = Path.Combine(Application.persistentDataPath, "GameData.json");
		EngineHost.Pause(false);
		Assert.False(File.Exists(file));
		EngineHost.Pause(true);
		Assert.True(File.Exists(file));
		Saves().SetVariable("UniqueID", "saved");
		EngineHost.Quit();
		Assert.True(Said("Analytics: session ends"));
		Restart();
		Start(GameScenes.Preloader);
		EngineHost.Step(0.1f);
		Assert.Equal("saved", Saves().GetStringVariable("UniqueID"));
		Assert.IsType<Dictionary<GameScenes, int>>(Saves().GetObjectVariable("NumPlayedGames"));
	}

	[Fact]
	public void DeleteProgressWipesTheSavesAndWritesFreshOnes()
	{
		Start(GameScenes.Menu);
		Saves().SetVariable("UniqueID", "old");
		Saves().SetVariable("NumPlayedGames", 3);
		EngineHost.Tap("DeleteProgress");
		EngineHost.Tap("Delete");
		Assert.Null(Find("DeleteProgressPopup"));
		Assert.Null(Saves().GetObjectVariable("NumPlayedGames"));
		Assert.Equal(SystemInfo.deviceUniqueIdentifier, Saves().GetStringVariable("UniqueID"));
		Assert.IsType<StatsSaveData>(Saves().GetObjectVariable("TimesData"));
	}

	[Fact]
	public void MenuCameraFollowsTheSplineOfEachScreen()
	{
		Start(GameScenes.Menu);
		EngineHost.Step(0.5f);
		FollowSplineAndLookAt camera = Find("Camera").GetComponent<FollowSplineAndLookAt>();
		Assert.Equal("mainMenuTarget", camera.LookAtTarget.name);
		EngineHost.Tap("Practice");
		Vector3 before = camera.transform.position;
		EngineHost.Step(0.5f);
		Assert.Equal("practiceSpline", camera.Spline.name);
		Assert.Equal(2, camera.Speed);
		Assert.True(camera.transform.position.x > 20 && camera.transform.position.x != before.x);
		Assert.Throws<ArgumentException>(() => UnityEngine.Object.FindObjectOfType<MainMenuController>().GoToMenu("nowhere"));
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void RaceDayIsLockedUntilTestDriver(bool testDriver)
	{
		Start(GameScenes.Menu);
		GameObject raceDay = Find("RaceDay");
		if (testDriver)
		{
			// Earned while the menu is up: enabled again, the button drops its popup listener.
			SingletonGameObject<SocialManager>.instance.UnlockAchievement(AchievementsNames.TestDriver);
			raceDay.SetActive(false);
			raceDay.SetActive(true);
		}
		Assert.Equal(testDriver ? 1 : 0.5f, raceDay.GetComponent<CanvasGroup>().alpha);
		EngineHost.Tap("RaceDay");
		Assert.Equal(!testDriver, Find("RaceDayPopup") != null);
		EngineHost.Step(0.1f);
		Assert.Equal(testDriver ? GameScenes.RaceGames_Init : GameScenes.Menu, (GameScenes)Application.loadedLevel);
		EngineHost.Tap("ClosePopup");
		Assert.Null(Find("RaceDayPopup"));
	}

	[Fact]
	public void LevelSelectGoesThroughTheLoadingScreen()
	{
		Start(GameScenes.Menu);
		EngineHost.Tap("PhotoFinish");
		EngineHost.Step(1 / 60f);
		Assert.Equal(GameScenes.Games_Loading, (GameScenes)Application.loadedLevel);
		Assert.Equal("PhotoFinish_Init", Global.NameNextLevelToLoad);
		EngineHost.Step(0.1f);
		Assert.True(Said("Sound Background: Track 1"));
		Assert.Equal(GameScenes.PhotoFinish_Init, (GameScenes)Application.loadedLevel);
	}

	[Fact]
	public void PopupsHideOnExitAndTwitterEnterDoesNothing()
	{
		Start(GameScenes.Menu);
		EngineHost.Tap("Twitter");
		Find("PostTwitterPopup").GetComponent<PostTwitterPopup>().Enter();
		Assert.NotNull(Find("PostTwitterPopup"));
		EngineHost.Tap("Exit");
		EngineHost.Tap("DeleteProgress");
		EngineHost.Tap("Cancel");
		Assert.Null(Find("PostTwitterPopup"));
		Assert.Null(Find("DeleteProgressPopup"));
	}
}
