// Stand-in for the sign-in and achievements service. Nothing in the game earns an achievement, so none is
// earned unless a test's own call unlocks one.
using System.Collections.Generic;
using UnityEngine;

public class SocialManager : MonoBehaviour {

	private HashSet<AchievementsNames> _earned = new HashSet<AchievementsNames>();

	public void Init()
	{
		Debug.Log("Social: signed in, " + _earned.Count + " achievements");
	}

	public bool ContainAchievement(AchievementsNames achievement)
	{
		return _earned.Contains(achievement);
	}

	public void UnlockAchievement(AchievementsNames achievement)
	{
		_earned.Add(achievement);
	}
}
