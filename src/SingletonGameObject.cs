using UnityEngine;

/// <summary>
/// The one T in the scenes, else a new object holding a T; either way it is kept across loads.
/// </summary>
public class SingletonGameObject<T> : MonoBehaviour where T : MonoBehaviour {

	private static T s_instance;

	public static T instance
	{
		get
		{
			if(!s_instance){
				s_instance = FindObjectOfType<T>();
				if(!s_instance){
					s_instance = new GameObject(typeof(T).Name).AddComponent<T>();
				}
				DontDestroyOnLoad(s_instance.gameObject);
			}
			return s_instance;
		}
	}
}
