/*
 * Inspector-edited record pairing a minigame performance level with a text and a minimum and
 * maximum time.
 */
using UnityEngine;

[System.Serializable]
public class PerformanceResultsMinigames{
	public PerformanceMinigames _performanceMinigames;
	public string _textToShow;
	public float _minTime;
	public float _maxTime;
}
