using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// The saved data: named collections, each loaded from its own file the first time it is asked for.
/// </summary>
public class GameData {

	private static GameData s_instance;
	private Dictionary<string, GameDataCollection> _collections = new Dictionary<string, GameDataCollection>();

	public static GameData Instance
	{
		get
		{
			if(s_instance == null){
				s_instance = new GameData();
			}
			return s_instance;
		}
	}

	public GameDataCollection GetCollection(string name)
	{
		GameDataCollection collection;
		if(!_collections.TryGetValue(name, out collection)){
			collection = new GameDataCollection(Path.Combine(Application.persistentDataPath, name + ".json"));
			_collections[name] = collection;
		}
		return collection;
	}

	public void DeleteAll()
	{
		foreach(GameDataCollection collection in _collections.Values){
			collection.Delete();
		}
	}

	public void SaveMarkedCollections()
	{
		foreach(GameDataCollection collection in _collections.Values){
			collection.SaveIfMarked();
		}
	}
}
