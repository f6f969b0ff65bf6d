using UnityEngine;

/// <summary>
/// Gives the live instance of T. It is looked up when not yet known or destroyed, so a second
/// instance never replaces the living one.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null)
				instance = FindObjectOfType<T> ();
			return instance;
		}
	}
}
