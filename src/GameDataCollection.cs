using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

/// <summary>
/// One collection of GameData, saved as JSON with type names so that each value comes back as the
/// type it was saved as. A change marks it for the next save.
/// </summary>
public class GameDataCollection {

	private static JsonSerializerSettings s_settings = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.All };

	private string _path;
	private Dictionary<string, object> _variables = new Dictionary<string, object>();
	private bool _marked;

	public GameDataCollection(string path)
	{
		_path = path;
		if(File.Exists(path)){
			_variables = JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(path), s_settings);
		}
	}

	public object GetObjectVariable(string key)
	{
		object value;
		_variables.TryGetValue(key, out value);
		return value;
	}

	public string GetStringVariable(string key)
	{
		return GetObjectVariable(key) as string ?? string.Empty;
	}

	public void SetVariable(string key, object value)
	{
		_variables[key] = value;
		_marked = true;
	}

	public void Delete()
	{
		_variables.Clear();
		_marked = false;
		if(File.Exists(_path)){
			File.Delete(_path);
		}
	}

	public void SaveIfMarked()
	{
		if(_marked){
			Directory.CreateDirectory(Path.GetDirectoryName(_path));
			File.WriteAllText(_path, JsonConvert.SerializeObject(_variables, s_settings));
			_marked = false;
		}
	}
}
