public static class Constants {

	// Set by Store_Inventroy.ItemClicked, read by Store_ScreenUI.popUP_Status.
	public static bool isValidPurchase;
	// True while the store purchase dialog is open; TopBarUI ignores taps then.
	public static bool isDialougeScreen;
}
