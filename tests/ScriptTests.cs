/*
 * Checks shared services outside any single game. Stored values must survive Restart, choices that
 * depend on the screen are driven by setting Screen sizes directly, and static helpers, events and
 * the fade coroutine are called straight from the test with no scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScriptTests : GameTest
{
	[Fact]
	public void GameDataSavesAndLoadsEachTypeAndDeletesAll()
	{
		Saves().SetVariable("Stats", new StatsSaveData());
		Saves().SetVariable("Played", new Dictionary<GameScenes, int> { { GameScenes.PhotoFinish_Game, 2 } });
		Saves().SetVariable("Id", "abc");
		// Values are written to storage by SaveMarkedCollections, so after Restart the reads come
		// from storage.
		GameData.Instance.SaveMarkedCollections();
		Restart();
		Assert.IsType<StatsSaveData>(Saves().GetObjectVariable("Stats"));
		Assert.Equal(2, ((Dictionary<GameScenes, int>)Saves().GetObjectVariable("Played"))[GameScenes.PhotoFinish_Game]);
		Assert.Equal("abc", Saves().GetStringVariable("Id"));
		// A missing string key reads as an empty string, not null.
		Assert.Equal(string.Empty, Saves().GetStringVariable("Missing"));
		GameData.Instance.DeleteAll();
		Assert.Null(Saves().GetObjectVariable("Id"));
		// DeleteAll clears the values in memory and also removes every file from the persistent
		// data folder.
		Assert.Empty(Directory.GetFiles(Application.persistentDataPath));
	}

	[Theory]
	[InlineData(640, "")]
	[InlineData(1280, "@2x")]
	public void PreloaderSwapsTheSpritesForTheScreensResolution(int width, string suffix)
	{
		// At 640 wide the base sprites are used, and at 1280 wide the @2x ones.
		Screen.width = width;
		Start(GameScenes.PhotoFinish_Init);
		EngineHost.Step(0.1f);
		Assert.Equal("Intro" + suffix, Find("Intro").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal("Start" + suffix, Find("Start").GetComponent<Image>().sprite.name);
		Assert.Equal("StartPressed" + suffix, Find("Start").GetComponent<Button>().spriteState.pressedSprite.name);
	}

	[Fact]
	public void FogForTheStartingGridAndOff()
	{
		Fog.SetFogForStartingGrid();
		Assert.True(RenderSettings.fog);
		Assert.Equal(FogMode.Linear, RenderSettings.fogMode);
		Assert.Equal(new Color(89 / 255f, 161 / 255f, 204 / 255f), RenderSettings.fogColor);
		// The tuples compare element by element, so all three distances must match exactly.
		Assert.Equal((20.3f, 97.44f, .01f), (RenderSettings.fogStartDistance, RenderSettings.fogEndDistance, RenderSettings.fogDensity));
		Fog.DisableFog();
		Assert.False(RenderSettings.fog);
	}

	// Each type argument has its own table, and the last listener's removal drops the event.
	[Fact]
	public void MessengerCallsListenersByEventAndTypeArguments()
	{
		string heard = "";
		Callback none = () => heard += "none ";
		Callback<int> one = i => heard += i + " ";
		Callback<int, string> two = (i, s) => heard += i + s + " ";
		Messenger.AddListener("E", none);
		Messenger<int>.AddListener("E", one);
		Messenger<int, string>.AddListener("E", two);
		Messenger.Invoke("E");
		Messenger<int>.Invoke("E", 1);
		// No listener takes a single string, so no one hears this call.
		Messenger<string>.Invoke("E", "unheard");
		Messenger<int, string>.Invoke("E", 2, "b");
		Messenger.RemoveListener("E", none);
		Messenger<int>.RemoveListener("E", one);
		Messenger<int, string>.RemoveListener("E", two);
		Messenger.Invoke("E");
		Assert.Equal("none 1 2b ", heard);
		// eventTable is read by reflection to confirm that the key is gone.
		IDictionary table = (IDictionary)typeof(Messenger).GetField("eventTable", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		Assert.False(table.Contains("E"));
	}

	[Fact]
	public void HelpersParseShuffleNameAndMeasure()
	{
		// Parsing ignores case, and an unknown name throws.
		Assert.Equal(GameScenes.PhotoFinish_Game, EnumUtil.ParseEnum<GameScenes>("photofinish_GAME"));
		Assert.Throws<ArgumentException>(() => EnumUtil.ParseEnum<GameScenes>("Nowhere"));
		int[] numbers = Enumerable.Range(0, 10).ToArray();
		ShuffleArray.Shuffle(numbers);
		Assert.Equal(Enumerable.Range(0, 10), numbers.OrderBy(n => n));
		Assert.All(Enum.GetValues<GameScenes>(), scene => Assert.Equal(scene.ToString(), Global.GetNameScene((int)scene)));
		Assert.Equal("Menu", Global.GetNameScene(GameScenes.Menu));
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// Times print with three decimals, rounded: 1.23456 becomes 1.235. The invariant culture
		// fixes the decimal point.
		Assert.Equal("1.235", Global.GetPrintedTime(1.23456f));
		// With the screen at 640 by 1136, the ratio is width over height.
		Assert.Equal(640f / 1136f, Global.GetAspectRatio());
		// 700 by 1000 matches none of the listed sizes and falls back to normal.
		foreach ((int width, int height, Devices device) in new[] { (768, 1024, Devices.ipad), (640, 960, Devices.iphon4), (640, 1136, Devices.normal), (700, 1000, Devices.normal) })
		{
			Screen.width = width;
			Screen.height = height;
			Assert.Equal(device, Global.GetDevice());
		}
	}

	[Fact]
	public void FadeInGoesAtItsSpeedAndCompletesAfterTheLoop()
	{
		CanvasGroup group = new GameObject().AddComponent<CanvasGroup>();
		group.alpha = 0;
		int frames = 0;
		float alphaAtComplete = -1;
		IEnumerator fade = FadeInOut.FadeIn(group, 2, () => alphaAtComplete = group.alpha);
		while (fade.MoveNext() && alphaAtComplete < 0) frames++;
		Assert.Equal(30, frames);
		Assert.Equal(1, alphaAtComplete);
	}

	[Fact]
	public void LogoSplashEventReachesItsSubscribers()
	{
		LogoSplashEvents events = new GameObject().AddComponent<LogoSplashEvents>();
		// Raising the event with no subscriber must not throw.
		events.LoadLevelEvent();
		int raised = 0;
		events.loadNewScene += () => raised++;
		events.LoadLevelEvent();
		// Only the call made after subscribing is counted.
		Assert.Equal(1, raised);
	}
}
