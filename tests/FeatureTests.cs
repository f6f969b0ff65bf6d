/*
 * Drives the game's screens by feeding text commands to Program.Execute, then checks what is found
 * in the world, in PlayerPrefs and in the captured console output. SceneTest's constructor resets
 * the shared static state, registers the scenes and loads MainMenu, so each FeatureTests fact
 * starts from that same menu. Tests then chain Do calls and assert through Shown, Lines, Game and
 * Gold between them. Because all of that state is static, the assembly attribute turns off
 * parallel test runs.
 */
using System;
using System.IO;
using System.Linq;
using Heyzap;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a new world with the main menu loaded, as the example starts, and taps
/// through the example's own command lines.
/// </summary>
public abstract class SceneTest
{
	/// <summary>
	/// Holds everything written to Console after the constructor redirects output. xUnit builds a
	/// new instance for each test, so Lines sees only that test's output.
	/// </summary>
	readonly StringWriter log = new StringWriter();

	protected SceneTest()
	{
		// Output is redirected before the reset and the MainMenu load, so lines written during the
		// load are captured too.
		Console.SetOut(log);
		// Clearing the world, the stored preferences, the dialog flag and the ad flags keeps gold,
		// unlocks or a disabled ad from leaking out of an earlier test.
		World.Reset();
		PlayerPrefs.DeleteAll();
		Constants.isDialougeScreen = false;
		// Ads start available and fully watched, so video rewards succeed unless a test changes
		// these flags.
		HZIncentivizedAd.available = HZIncentivizedAd.watchedToTheEnd = true;
		Scenes.Register();
		Do("load MainMenu");
	}

	/// <summary>
	/// Lines run in order, so each command acts on the screen the previous one left.
	/// </summary>
	protected static void Do(params string[] lines)
	{
		foreach (string line in lines)
			Program.Execute(line);
	}

	/// <summary>
	/// GameObject.Find returns only active objects, so this is false for hidden panels as well as
	/// for absent ones.
	/// </summary>
	protected static bool Shown(string name) { return GameObject.Find(name) != null; }

	/// <summary>
	/// Splits on newlines and trims each line, so a trailing carriage return or indentation doesn't
	/// break the exact matches in Contains.
	/// </summary>
	protected string[] Lines() { return log.ToString().Split('\n').Select(l => l.Trim()).ToArray(); }

	protected static Game_Controller Game { get { return Game_Controller.Instance; } }

	/// <summary>
	/// Reads gold straight from the stored preferences rather than from the top bar text; a missing
	/// key reads as 0.
	/// </summary>
	protected static int Gold { get { return PlayerPrefs.GetInt("Gold"); } }
}

/// <summary>
/// One test for each screen and AI behaviour.
/// </summary>
public class FeatureTests : SceneTest
{
	[Fact]
	public void MainMenuOpensWithAdsMusicAndClosedDialogs()
	{
		GoogleMobileAdsDemoScript admob = GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>();
		Assert.True(admob.bannerView != null && admob.interstitial != null && admob.rewardBasedVideoRequested);
		Assert.True(Shown("RemoveAds"));
		// The -1 default tells a stored 0 apart from a missing key, so the menu load must have
		// written removeAds.
		Assert.Equal(0, PlayerPrefs.GetInt("removeAds", -1));
		Assert.False(Shown("SettingDialog") || Shown("ExitDialog") || Shown("DailyPanel") || Shown("Video"));
		Assert.True(Game.ref_soundController.ref_AudioSourceBG.isPlaying);
		Assert.True(PlayerPrefs.GetInt("Pistol") == 1 && PlayerPrefs.GetInt("unlockedM16") == 1);
		// The rewarded video appears only after one second of simulated time: it is absent right
		// after the load and present after "wait 1".
		Assert.DoesNotContain("Chartboost: rewarded video shown at Default", Lines());
		Do("wait 1");
		Assert.Contains("Chartboost: rewarded video shown at Default", Lines());
		// EndsWith("Connected!") also matches "Not Connected!", so no status has been logged after
		// one second; after eight seconds in total, the result depends on whether PING_HOST is
		// set.
		Assert.DoesNotContain(Lines(), l => l.EndsWith("Connected!"));
		Do("wait 7");
		Assert.Contains(string.IsNullOrEmpty(Environment.GetEnvironmentVariable("PING_HOST")) ? "Not Connected!" : "Connected!", Lines());
	}

	[Fact]
	public void MainMenuButtonsOpenTheirDialogsAndPages()
	{
		GoogleMobileAdsDemoScript.BannerView banner = GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().bannerView;
		AudioSource effects = Game.ref_soundController.ref_AudioSourceFX;
		Do("MainMenu ButtonClicked Setting");
		Assert.True(Shown("SettingDialog") && banner.shown);
		// Counting effect one-shots before Exit shows that the Exit button plays no one-shot
		// sound.
		int taps = effects.oneShots;
		Do("MainMenu ButtonClicked Exit");
		Assert.True(Shown("ExitDialog") && !banner.shown);
		Assert.Equal(taps, effects.oneShots);
		Do("MainMenu ButtonClicked Daily_Reward", "MainMenu ButtonClicked FreeCoins");
		Assert.True(Shown("DailyPanel") && Shown("Video") && banner.shown);
		Do("MainMenu ButtonClicked MoreApps", "MainMenu ButtonClicked RateUs", "MainMenu ButtonClicked Game_Featured");
		// Each of the three buttons logs one OpenURL line to a Play Store app page, so the count
		// is exactly 3.
		Assert.Equal(3, Lines().Count(l => l.StartsWith("OpenURL https://play.google.com/store/apps/")));
		Do("MainMenu ButtonClicked Play");
		Assert.Contains("AdMob: interstitial shown", Lines());
		Assert.True(Shown("Missions") && !Shown("MainMenu"));
	}

	[Fact]
	public void TopBarShowsCoinsAndWalksTheScreensBack()
	{
		Do("Inventory Set_Total_Gold 300", "Inventory Set_Total_Gems 7");
		Assert.Equal("300", Game.ref_TopBarUI.Gold_text.text);
		Assert.Equal("7", Game.ref_TopBarUI.Gems_Text.text);
		Do("MainMenu ButtonClicked Play", "TopBar ButtonClicked Store");
		Assert.True(Shown("Store") && Shown("Back") && !Shown("Exit"));
		Do("TopBar ButtonClicked IAP");
		Assert.True(Shown("CashStore"));
		// Back walks the history one screen at a time: CashStore to Store, then Store to Missions,
		// then Missions to MainMenu, where Back hides and Exit returns.
		Do("TopBar ButtonClicked Back", "TopBar ButtonClicked Back");
		Assert.True(Shown("Missions") && Shown("Back"));
		Do("TopBar ButtonClicked Back");
		Assert.True(Shown("MainMenu") && Shown("Exit") && !Shown("Back"));
		Do("TopBar ButtonClicked Exit");
		Assert.True(Shown("ExitDialog"));
	}

	[Fact]
	public void MissionsOpenOrAreBoughtWithCoins()
	{
		Do("MainMenu ButtonClicked Play", "Missions ButtonClicked 1");
		Assert.Equal(1, Game.selected_Mission);
		Assert.True(Shown("MissionStart"));
		// Mission 2 is locked. With 0 gold the popup reads "Not enough Coins"; with 600 gold the
		// unlock leaves 100, so it costs 500.
		Do("TopBar ButtonClicked Back", "Missions ButtonClicked 2");
		Mission_SelectionUI missions = Game.ref_Mission_SelectionUI;
		Assert.Equal("Not enough Coins", missions.ref_heading.text);
		// ref_total_missions is zero-based, so index 1 is mission 2.
		Assert.True(missions.ref_total_missions[1].ref_lockImg.activeSelf);
		Do("Missions Disable_POPUP");
		Assert.False(Shown("Popup"));
		Do("Inventory Set_Total_Gold 600", "Missions ButtonClicked 2");
		Assert.Equal("Congratulation", missions.ref_heading.text);
		Assert.False(missions.ref_total_missions[1].ref_lockImg.activeSelf);
		Assert.Equal(100, Gold);
		Assert.Equal(2, PlayerPrefs.GetInt("UnlockedMissions"));
		// After a reload, the lock images come from the stored UnlockedMissions value: mission 2
		// stays open and mission 3 stays locked.
		Do("load MainMenu", "MainMenu ButtonClicked Play");
		missions = Game.ref_Mission_SelectionUI;
		Assert.True(!missions.ref_total_missions[1].ref_lockImg.activeSelf && missions.ref_total_missions[2].ref_lockImg.activeSelf);
	}

	[Fact]
	public void StoreSwitchesTabsAndShowsThePurchaseDialog()
	{
		Do("Inventory Set_Total_Gold 150", "TopBar ButtonClicked Store");
		Store_ScreenUI store = Game.ref_Store_ScreenUI;
		Assert.True(Shown("Weapons") && !Shown("Medkits"));
		Do("Store ButtonClicked 0");
		Assert.True(Shown("Medkits") && !Shown("Weapons"));
		// The tab just chosen becomes non-interactable.
		Assert.False(store.ref_Btns[0].GetComponent<UnityEngine.UI.Button>().interactable);
		// The first medkit purchase with 150 gold raises Madikit from the 1 given at menu load to
		// 2. The next attempt fails with 50 gold left, so one medkit costs 100.
		Do("Store SubItemClicked 0");
		Assert.Equal("Congrats", store.PurchaseDialougeHeading.text);
		Assert.True(Shown("CongratsButtons") && Constants.isDialougeScreen);
		Assert.Equal(2, PlayerPrefs.GetInt("Madikit"));
		// Back while the purchase dialog is up leaves the Store shown; only Cancel closes the
		// dialog and clears isDialougeScreen.
		Do("TopBar ButtonClicked Back");
		Assert.True(Shown("Store"));
		Do("Store BasicButtonClicked Cancel");
		Assert.False(Shown("PurchaseDialog") || Constants.isDialougeScreen);
		Do("Store SubItemClicked 0");
		Assert.Equal("Not Enough Cash", store.PurchaseDialougeHeading.text);
		Assert.Equal(50, Gold);
		Do("Store BasicButtonClicked Video");
		Assert.True(Shown("Video"));
		Do("Store ButtonClicked 2", "Store ButtonClicked 2", "Store ButtonClicked 2");
		Assert.Equal(3, PlayerPrefs.GetInt("UnlockedLevels"));
		Do("Store BasicButtonClicked Store");
		// The dialog's Store button jumps to CashStore and clears the dialog flag.
		Assert.True(Shown("CashStore") && !Constants.isDialougeScreen);
	}

	[Fact]
	public void InventoryCountsAndBuysWeaponsOnce()
	{
		Assert.Equal("1", Game.ref_Store_Inventory.ref_Madikit_Text.text);
		// Set_Armor adds rather than replaces, so 2 then 1 shows 3. Set_Inventory adds 4 to the
		// starting medkit, which gives 5.
		Do("Inventory Set_Armor 2", "Inventory Set_Armor 1", "Inventory Set_Inventory Madikit 4", "Inventory Set_Total_Gold 600", "TopBar ButtonClicked Store");
		Assert.Equal("3", Game.ref_Store_Inventory.ref_Armor_Text.text);
		Assert.Equal("5", Game.ref_Store_Inventory.ref_Madikit_Text.text);
		Store_Inventroy.Inventory_subTypes ak47 = Game.ref_Store_Inventory.ref_Inventory_Types[1].ref_Inventory_Sub_Types[0];
		// The first click opens the purchase dialog and Cancel drops it without charging; the
		// second click buys. 600 falling to 100 means the AK47 costs 500.
		Do("Inventory ItemClicked 1 0", "Store BasicButtonClicked Cancel", "Inventory ItemClicked 1 0");
		Assert.Equal(100, Gold);
		Assert.True(PlayerPrefs.GetInt("unlockedAK47") == 1 && PlayerPrefs.GetInt("Weapon_Sub_Item0") == 1);
		Assert.True(!ak47.ref_obj.interactable && ak47.equipped_text.enabled && !Shown("PurchaseDialog"));
		// Sub item 1 is not a valid purchase with 100 gold, and nothing is stored for it.
		Do("Inventory ItemClicked 1 1");
		Assert.False(Constants.isValidPurchase);
		Assert.Equal(0, PlayerPrefs.GetInt("Weapon_Sub_Item1"));
		// Type 0, sub item 1 changes neither the gold nor the medkit count.
		Do("Inventory ItemClicked 0 1");
		Assert.Equal(100, Gold);
		Assert.Equal(5, PlayerPrefs.GetInt("Madikit"));
	}

	[Fact]
	public void FreeCoinsVideoRewardsOrFails()
	{
		Do("MainMenu ButtonClicked FreeCoins");
		Assert.Equal("Congrats", GameObject.Find("Video").GetComponent<Video_Screen>().heading_Dialouge.text);
		Assert.Contains("Heyzap: incentivized video ad shown", Lines());
		// The reward shows as 100 in the top bar, starting from the 0 gold after the reset.
		Assert.Equal("100", Game.ref_TopBarUI.Gold_text.text);
		Do("Video ButtonClicked BACK");
		Assert.False(Shown("Video"));
		// An ad that isn't watched to the end, or one that is unavailable, shows "Failed" and adds
		// no gold, so Gold stays at 100.
		HZIncentivizedAd.watchedToTheEnd = false;
		Do("MainMenu ButtonClicked FreeCoins");
		Assert.Equal("Failed", GameObject.Find("Video").GetComponent<Video_Screen>().heading_Dialouge.text);
		Do("Video ButtonClicked BACK");
		Assert.Equal(100, Gold);
		HZIncentivizedAd.available = false;
		Do("MainMenu ButtonClicked FreeCoins");
		Assert.Equal("Failed", GameObject.Find("Video").GetComponent<Video_Screen>().heading_Dialouge.text);
		Assert.Equal(100, Gold);
	}

	[Fact]
	public void GameCanvasPausesCompletesFailsAndMovesOn()
	{
		Do("load GamePlay");
		// Loading GamePlay stops the menu music.
		Assert.False(Game.ref_soundController.ref_AudioSourceBG.isPlaying);
		Do("GamePlayCanvas StartGame");
		Assert.True(Shown("Level1") && !Shown("Level2"));
		Do("GamePlayCanvas ButtonClicked Pause");
		// Pause sets the time scale to 0, and Resume restores it to 1.
		Assert.True(Shown("PausePanel") && Time.timeScale == 0f);
		Do("GamePlayCanvas ButtonClicked Resume");
		Assert.True(!Shown("PausePanel") && Time.timeScale == 1f);
		// The GameComplete sound plays within 1.5 seconds, but the complete panel appears only
		// after 1.5 seconds and by 6; a later GameFailed adds FailPanel while CompletePanel stays.
		Do("GamePlayCanvas GameCompleted", "wait 1.5");
		Assert.Equal("GameComplete", Game.ref_soundController.ref_AudioSourceFX.lastOneShot.name);
		Assert.False(Shown("CompletePanel"));
		Do("wait 4.5", "GamePlayCanvas GameFailed");
		Assert.True(Shown("CompletePanel") && Shown("FailPanel"));
		Do("GamePlayCanvas ButtonClicked Next", "GamePlayCanvas StartGame");
		Assert.True(Shown("Level2") && !Shown("LoadingScreen"));
		// Restart from the pause menu clears FailPanel, stays on Level2 and puts the time scale
		// back to 1.
		Do("GamePlayCanvas GameFailed", "GamePlayCanvas ButtonClicked Pause", "GamePlayCanvas ButtonClicked Restart", "GamePlayCanvas StartGame");
		Assert.True(Shown("Level2") && !Shown("FailPanel") && Time.timeScale == 1f);
		// Home shows LoadingScreen rather than switching scenes, so the test loads MainMenu
		// itself.
		Do("GamePlayCanvas ButtonClicked Pause", "GamePlayCanvas ButtonClicked Home");
		Assert.True(Shown("LoadingScreen"));
		Do("load MainMenu", "MainMenu ButtonClicked Play");
		Assert.True(Shown("Missions"));
	}

	[Fact]
	public void HostageInRangeRunsAndIsGoneOneOutOfRangeStays()
	{
		Do("load GamePlay");
		GameObject near = GameObject.Find("HostageNear"), far = GameObject.Find("HostageFar");
		Assert.Contains("canRun", near.GetComponent<Animator>().triggers);
		// Only the near hostage gets the canRun trigger and a path to SafeZone; the far one has no
		// path.
		Assert.Equal(GameObject.Find("SafeZone").transform.position, near.GetComponent<NavMeshAgent>().destination);
		Assert.False(far.GetComponent<NavMeshAgent>().hasPath);
		Do("wait 3");
		// Unity's overloaded == makes a destroyed object compare equal to null, so after three
		// seconds the near hostage is gone.
		Assert.True(near == null && !Shown("HostageNear") && Shown("HostageFar"));
	}

	[Fact]
	public void TerroristsWearRandomUniformHelmetAndFace()
	{
		Do("load GamePlay");
		foreach (string name in new[] { "Terrorist1", "Terrorist2" })
		{
			Material[] materials = GameObject.Find(name).GetComponent<SkinnedMeshRenderer>().materials;
			ChangeTerrorist_M looks = GameObject.Find(name).GetComponent<ChangeTerrorist_M>();
			// Material slots 0, 3 and 4 take textures from the uniform, helmet and face arrays,
			// while slots 1 and 2 keep no texture.
			Assert.Contains(materials[0].mainTexture, looks.ref_uniform);
			Assert.Contains(materials[3].mainTexture, looks.ref_helmet);
			Assert.Contains(materials[4].mainTexture, looks.ref_face);
			Assert.True(materials[1].mainTexture == null && materials[2].mainTexture == null);
		}
	}
}
