using System;

public static class ActionHandler {

	// Screens that show stored values add their refresh here.
	public static Action ref_UpdateUI;

	public static void Update_UI ()
	{
		if (ref_UpdateUI != null)
			ref_UpdateUI ();
	}

	public static void setUIScreen (int index)
	{
		Singleton<Game_Controller>.Instance.ref_UIScreens.setScreen (index);
	}
}
