using System.Collections.Generic;

/// <summary>
/// The times of one game, up to the number it was made for.
/// </summary>
public class Times {

	private List<float> _times = new List<float>();
	private int _numTimes;

	public Times(int numTimes)
	{
		_numTimes = numTimes;
	}

	public void AddTime(float time)
	{
		_times.Add(time);
	}

	public List<float> GetTimes()
	{
		return _times;
	}

	public bool IsFull()
	{
		return _times.Count >= _numTimes;
	}
}
