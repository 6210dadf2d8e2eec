using UnityEngine;

/// <summary>
/// The base of each minigame's clock; GamesManagerBase holds it under this type.
/// </summary>
public class TimeManager : MonoBehaviour {
}
