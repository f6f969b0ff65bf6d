using UnityEngine;

/// <summary>
/// The hub every script registers in. It lives across scene loads with its children, the
/// SoundController and the "Admob" object, so the chosen level survives "Next".
/// </summary>
public class Game_Controller : Singleton<Game_Controller> {

	public SoundController ref_soundController;
	public GamePlayCanvasPanel ref_GamePlayCanvas;
	public GameController ref_gameController;
	public MainMenuUI ref_MainMenuUI;
	public TopBarUI ref_TopBarUI;
	public Store_ScreenUI ref_Store_ScreenUI;
	public Store_Inventroy ref_Store_Inventory;
	public UIScreens ref_UIScreens;
	public Mission_SelectionUI ref_Mission_SelectionUI;

	// 1-based.
	public int selected_Level = 1;
	public int totalLevels;
	public int selected_Mission;
	public int totalMissions;

	void Awake ()
	{
		DontDestroyOnLoad (gameObject);
	}

	/// <summary>
	/// Records a bought mission under the key Mission_SelectionUI reads, when it is higher.
	/// </summary>
	public void unlockMissionNO (int missionNO)
	{
		if (missionNO > PlayerPrefs.GetInt ("UnlockedMissions", 1))
			PlayerPrefs.SetInt ("UnlockedMissions", missionNO);
	}

	public void unlockNextLevel ()
	{
		int unlockedLevels = PlayerPrefs.GetInt ("UnlockedLevels", 1) + 1;
		if (unlockedLevels > totalLevels)
			unlockedLevels = totalLevels;
		PlayerPrefs.SetInt ("UnlockedLevels", unlockedLevels);
	}
}
