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
		GameData.Instance.SaveMarkedCollections();
		Restart();
		Assert.IsType<StatsSaveData>(Saves().GetObjectVariable("Stats"));
		Assert.Equal(2, ((Dictionary<GameScenes, int>)Saves().GetObjectVariable("Played"))[GameScenes.PhotoFinish_Game]);
		Assert.Equal("abc", Saves().GetStringVariable("Id"));
		Assert.Equal(string.Empty, Saves().GetStringVariable("Missing"));
		GameData.Instance.DeleteAll();
		Assert.Null(Saves().GetObjectVariable("Id"));
		Assert.Empty(Directory.GetFiles(Application.persistentDataPath));
	}

	[Theory]
	[InlineData(640, "")]
	[InlineData(1280, "@2x")]
	public void PreloaderSwapsTheSpritesForTheScreensResolution(int width, string suffix)
	{
		Screen.width = width;
		Start(GameScenes.PhotoFinish_Init);
		EngineHost.Step(0.1f);
		Assert.Equal("Intro" + suffix, Find("Intro").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal("Start" + suffix, Find("Start").GetComponent<Image>().sprite.name);
		Assert.Equal("StartPressed" + suffix, Find("Start").GetComponent<Button>().spriteState.pressedSprite.name);
	}
}
