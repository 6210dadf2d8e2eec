using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Writes the times of each game played, a line a game; games not played are skipped.
/// </summary>
public class ResultsControllerBase : MonoBehaviour {

	[SerializeField]
	[Header("TIMES TEXT")]
	private Text _timesText;

	public void InitTimes(Times[] times)
	{
		List<string> lines = new List<string>();
		foreach(Times game in times){
			if(game != null){
				lines.Add(string.Join("  ", game.GetTimes().ConvertAll(time => Global.GetPrintedTime(time))));
			}
		}
		_timesText.text = string.Join("\n", lines);
	}
}
