// Stand-in for the analytics service: it keeps and prints the events of a session.
using System.Collections.Generic;
using UnityEngine;

public class FlurryStatsManager {

	private static FlurryStatsManager s_instance = new FlurryStatsManager();
	private List<string> _events = new List<string>();

	public static FlurryStatsManager Instance
	{
		get { return s_instance; }
	}

	public void Init()
	{
		Debug.Log("Analytics: session starts");
	}

	public void LogEvent(string name)
	{
		_events.Add(name);
		Debug.Log("Analytics: " + name);
	}

	public void Finish()
	{
		Debug.Log("Analytics: session ends with " + _events.Count + " events");
	}
}
