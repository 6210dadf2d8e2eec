// Stand-in for the game's sound engine and speaker: it keeps what plays and each parameter, and prints each call.
using System.Collections.Generic;
using UnityEngine;

public class SoundManager : SingletonGameObject<SoundManager> {

	private HashSet<Sounds> _playing = new HashSet<Sounds>();
	private Dictionary<(Sounds, ParametersEnum), float> _parameters = new Dictionary<(Sounds, ParametersEnum), float>();

	public void PlaySound(Sounds sound)
	{
		_playing.Add(sound);
		Debug.Log("Sound " + sound + ": plays");
	}

	public void StopSound(Sounds sound)
	{
		if(_playing.Remove(sound)){
			Debug.Log("Sound " + sound + ": stops");
		}
	}

	public void SetParameter(Sounds sound, ParametersEnum parameter, float value)
	{
		_parameters[(sound, parameter)] = value;
		Debug.Log("Sound " + sound + ": " + parameter + " " + value);
	}
}
