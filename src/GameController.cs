using UnityEngine;

/// <summary>
/// The game scene's player and levels. It registers on Awake, before any hostage reads the player.
/// </summary>
public class GameController : MonoBehaviour {

	public GameObject player;
	public GameObject[] ref_Levels;

	void Awake ()
	{
		Singleton<Game_Controller>.Instance.ref_gameController = this;
	}

	/// <summary>
	/// Shows the level selected_Level (1-based) and hides the others.
	/// </summary>
	public void SetGameSettings ()
	{
		for (int i = 0; i < ref_Levels.Length; i++)
			ref_Levels [i].SetActive (i == Singleton<Game_Controller>.Instance.selected_Level - 1);
	}
}
