/*
 * Sets up app-wide state once at launch. It caps the frame rate, seeds any missing save entries in
 * the GameData collection (the stats object, the unique ID and the per-mini-game play counts),
 * starts the background music, initialises the stats and social managers, and checks online
 * whether a competition is running. Save entries are written into collections held in memory and
 * saved through SaveMarkedCollections when the app quits or is paused. DeleteData wipes all stored
 * data and then rewrites the stats and unique ID entries.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityStandardAssets.ImageEffects;

public class FullGameManager : SingletonGameObject<FullGameManager> {
	private const string WEBSITE_COMPETITION = "http://competition.example/competition.json";
	private bool _showedCompetitionPopup = false;
	private bool _isCompetitionAvailable;

	[HideInInspector]
	public string NAME_SAVE_FILE = "GameData";
	[HideInInspector]
	public string NAME_SAVE_DATA = "TimesData";
	[HideInInspector]
	public string NAME_UNIQUE_ID = "UniqueID";
	[HideInInspector]
	public string NUM_PLAYED_GAMES = "NumPlayedGames";
	[HideInInspector]
	public string SHOWED_COMPETITION_POPUP = "ShowedCompetitionPopup";

	public bool ShowedCompetitionPopup
	{
		set { _showedCompetitionPopup = value; }
		get { return _showedCompetitionPopup; }
	}

	public bool IsCompetitionAvailable
	{
		get { return _isCompetitionAvailable; }
	}

	private void Start()
	{
		Application.targetFrameRate = 60;
		// The three save steps only create entries that are missing, so they keep existing
		// progress on later launches.
		InitSaveDataFirstTime();
		InitSaveUniqueID();
		InitSavePlayedGames();
		InitSound();
		FlurryStatsManager.Instance.Init();
		SingletonGameObject<SocialManager>.instance.Init();
		_showedCompetitionPopup = false;
		// Runs as a coroutine so the web request does not hold up startup; IsCompetitionAvailable
		// stays false until it completes.
		StartCoroutine(InitCompetition());
	}

	private void InitSound()
	{
		SingletonGameObject<SoundManager>.instance.PlaySound(Sounds.Background);
		SingletonGameObject<SoundManager>.instance.SetParameter(Sounds.Background, ParametersEnum.Track, 1);
		SingletonGameObject<SoundManager>.instance.SetParameter(Sounds.Background, ParametersEnum.Volume, 100);
	}

	private void InitSaveDataFirstTime()
	{
		StatsSaveData statsData = (StatsSaveData)GameData.Instance.GetCollection(NAME_SAVE_FILE).GetObjectVariable(NAME_SAVE_DATA);
		if(statsData == null){
			statsData = new StatsSaveData();
			GameData.Instance.GetCollection(NAME_SAVE_FILE).SetVariable(NAME_SAVE_DATA, statsData);
		}
	}

	private void InitSaveUniqueID()
	{
		string uniqueID = GameData.Instance.GetCollection(NAME_SAVE_FILE).GetStringVariable(NAME_UNIQUE_ID);
		// An empty stored ID is taken as none saved yet, so the device identifier is stored once
		// and read back on later launches.
		if(uniqueID == string.Empty){
			uniqueID = SystemInfo.deviceUniqueIdentifier;
			GameData.Instance.GetCollection(NAME_SAVE_FILE).SetVariable(NAME_UNIQUE_ID, uniqueID);
		}
	}

	private void InitSavePlayedGames()
	{
		Dictionary<GameScenes, int> savePlayedGames = (Dictionary<GameScenes, int>)GameData.Instance.GetCollection(SingletonGameObject<FullGameManager>.instance.NAME_SAVE_FILE).GetObjectVariable(NUM_PLAYED_GAMES);
		// Each listed mini-game starts with a count of zero, so reads by these scene keys find an
		// entry.
		if(savePlayedGames == null){
			savePlayedGames = new Dictionary<GameScenes, int>();
			savePlayedGames[GameScenes.StartingGrid_Game] = 0;
			savePlayedGames[GameScenes.GearChange_Game] = 0;
			savePlayedGames[GameScenes.BrakingChallenge_Game] = 0;
			savePlayedGames[GameScenes.TyresChange_Game] = 0;
			savePlayedGames[GameScenes.PhotoFinish_Game] = 0;
			GameData.Instance.GetCollection(NAME_SAVE_FILE).SetVariable(NUM_PLAYED_GAMES, savePlayedGames);
		}
	}

	public void DeleteData()
	{
		GameData.Instance.DeleteAll();

		StatsSaveData statsData = new StatsSaveData();
		GameData.Instance.GetCollection(NAME_SAVE_FILE).SetVariable(NAME_SAVE_DATA, statsData);
			
		string uniqueID = SystemInfo.deviceUniqueIdentifier;
		GameData.Instance.GetCollection(NAME_SAVE_FILE).SetVariable(NAME_UNIQUE_ID, uniqueID);
		InitSaveUniqueID();
	}

	private void OnApplicationQuit()
	{
		FlurryStatsManager.Instance.Finish();
		// Saving happens on quit and also on pause (below), because mobile platforms may end a
		// paused app without a quit callback.
		GameData.Instance.SaveMarkedCollections();
	}

	private void OnApplicationPause(bool state)
		{
			if(state)
			{
				GameData.Instance.SaveMarkedCollections();
			}
			else
			{

			}
		}

	public IEnumerator InitCompetition()
	{
		WWW www = new WWW(WEBSITE_COMPETITION);
		yield return www;
		// The response body is only searched for the substring "true"; a body without it, or an
		// empty one, leaves the competition unavailable.
		if (!string.IsNullOrEmpty(www.text)) {
			_isCompetitionAvailable = www.text.Contains("true");
		} else {
        	_isCompetitionAvailable = false;
   		}
		// With no competition the popup is marked as already shown, so it will not be offered.
		if(!_isCompetitionAvailable){
			_showedCompetitionPopup = true;
		}
		www.Dispose();

		yield return null;
	}
}
