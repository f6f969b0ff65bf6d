using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// The engine's part of the two scenes: their objects, the scripts on them and the fields the
/// editor would wire. Each root is built inactive and activated once wired. Art is plain named objects.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Filled by Root and emptied by Activate, so it holds only the roots of the scene being built.
	/// </summary>
	static readonly List<GameObject> roots = new List<GameObject>();

	public static void Register()
	{
		SceneManager.builders["MainMenu"] = MainMenu;
		SceneManager.builders["GamePlay"] = GamePlay;
	}

	static void MainMenu()
	{
		// The hub keeps itself with DontDestroyOnLoad, so on a later MainMenu load Instance finds
		// it and no second hub is built.
		if (Game_Controller.Instance == null)
		{
			GameObject hub = Root("Game_Controller");
			Game_Controller game = hub.AddComponent<Game_Controller>();
			// Matches the three Level objects in GamePlay; unlockNextLevel caps the stored count
			// at this value.
			game.totalLevels = 3;
			GameObject sound = Make("SoundController", hub);
			game.ref_soundController = sound.AddComponent<SoundController>();
			game.ref_soundController.ref_AudioSourceBG = sound.AddComponent<AudioSource>();
			game.ref_soundController.ref_AudioSourceBG.clip = new AudioClip { name = "Music" };
			// The effects source needs no clip, since the one-shots pass their own.
			game.ref_soundController.ref_AudioSourceFX = sound.AddComponent<AudioSource>();
			game.ref_soundController.ref_BtnClip = new AudioClip { name = "Click" };
			game.ref_soundController.ref_GameCompleteClip = new AudioClip { name = "GameComplete" };
			// A child of the hub, so it survives scene loads with it: loading keeps whole trees
			// whose root is kept.
			Make("Admob", hub).AddComponent<GoogleMobileAdsDemoScript>();
		}

		GameObject top = Root("TopBar");
		TopBarUI topBar = top.AddComponent<TopBarUI>();
		topBar.Gold_text = Label("Coins", top);
		topBar.Gems_Text = Label("Gems", top);
		topBar.ExitButton = Make("Exit", top);
		topBar.BackButton = Make("Back", top, false);

		// Not made through Root, so Activate leaves it off; the menu and the store share this
		// hidden dialog.
		GameObject video = new GameObject("Video");
		video.SetActive(false);
		Video_Screen videoScreen = video.AddComponent<Video_Screen>();
		videoScreen.heading_Dialouge = Label("Heading", video);
		videoScreen.description_Dialouge = Label("Description", video);

		GameObject screens = Root("UIScreens");
		GameObject menu = Make("MainMenu", screens), missions = Make("Missions", screens, false);
		GameObject store = Make("Store", screens, false);
		// Only index 0 starts active, matching UIScreens' initial currentScreen of 0, so the first
		// setScreen hides the menu.
		screens.AddComponent<UIScreens>().ref_Screens = new[] { menu, missions, Make("MissionStart", screens, false), store, Make("CashStore", screens, false) };

		MainMenuUI mainMenu = menu.AddComponent<MainMenuUI>();
		mainMenu.SettingDialouge = Make("SettingDialog", menu);
		mainMenu.ExitDialouge = Make("ExitDialog", menu);
		mainMenu.Daily_Panel = Make("DailyPanel", menu, false);
		mainMenu.removeAdsButton = Make("RemoveAds", menu);
		mainMenu.Video_Dialouge = video;

		Mission_SelectionUI missionSelection = missions.AddComponent<Mission_SelectionUI>();
		missionSelection.ref_popUP = Make("Popup", missions);
		missionSelection.ref_heading = Label("Heading", missionSelection.ref_popUP);
		missionSelection.ref_msg = Label("Message", missionSelection.ref_popUP);
		missionSelection.ref_total_missions = Enumerable.Range(1, 6).Select(i => Mission(missions, i)).ToArray();

		Store_ScreenUI storeScreen = store.AddComponent<Store_ScreenUI>();
		storeScreen.Pannels_List = new List<int>();
		storeScreen.ref_Btns = new[] { Make("MedkitsTab", store), Make("WeaponsTab", store) };
		foreach (GameObject tab in storeScreen.ref_Btns)
			tab.AddComponent<Button>();
		GameObject medkits = Make("Medkits", store, false), weapons = Make("Weapons", store, false);
		storeScreen.ref_Pannles = new[] { medkits, weapons };
		storeScreen.Video_Dialouge = video;
		storeScreen.IsPurchaseSuccessDialouge = Make("PurchaseDialog", store, false);
		storeScreen.PurchaseDialougeHeading = Label("Heading", storeScreen.IsPurchaseSuccessDialouge);
		storeScreen.PurchaseDialougeDescription = Label("Description", storeScreen.IsPurchaseSuccessDialouge);
		storeScreen.congrats_Dialouge_Btns = Make("CongratsButtons", storeScreen.IsPurchaseSuccessDialouge);
		storeScreen.not_Enough_Cash_Dialouge_Btns = Make("NotEnoughCashButtons", storeScreen.IsPurchaseSuccessDialouge);

		GameObject inventory = Root("Inventory");
		Store_Inventroy items = inventory.AddComponent<Store_Inventroy>();
		items.ref_Madikit_Text = Label("MedkitCount", inventory);
		items.ref_Armor_Text = Label("ArmorCount", inventory);
		items.ref_Inventory_Types = new[] {
			new Store_Inventroy.Inventory_Types { inventory_name = "Medkits", _PlayerPrefesKey = "Madikit",
				ref_Inventory_Sub_Types = new[] { Item(medkits, "Medkit", 100, 1, false), Item(medkits, "MedkitPack", 400, 5, false) } },
			new Store_Inventroy.Inventory_Types { inventory_name = "Weapons", _PlayerPrefesKey = "Weapons",
				ref_Inventory_Sub_Types = new[] { Item(weapons, "unlockedAK47", 500, 1, true), Item(weapons, "unlockedSniper", 1000, 1, true), Item(weapons, "unlockedShotgun", 1500, 1, true) } }
		};
		// Roots wake in creation order, so the hub is active, and findable through Singleton,
		// before the other scripts' Awake runs.
		Activate();
	}

	static void GamePlay()
	{
		GameObject canvas = Root("GamePlayCanvas");
		GamePlayCanvasPanel panel = canvas.AddComponent<GamePlayCanvasPanel>();
		panel.ref_LoadingScreen = Make("LoadingScreen", canvas, false);
		panel.ref_gameStatusPanel = new[] { Make("PausePanel", canvas, false), Make("CompletePanel", canvas, false), Make("FailPanel", canvas, false) };

		GameObject controllerObject = Root("GameController");
		GameController controller = controllerObject.AddComponent<GameController>();
		// The player stays at the origin; every level starts hidden until SetGameSettings shows
		// the selected one.
		controller.player = Make("Player", controllerObject);
		controller.ref_Levels = new[] { Make("Level1", controllerObject, false), Make("Level2", controllerObject, false), Make("Level3", controllerObject, false) };

		Transform safeZone = Root("SafeZone").transform;
		safeZone.position = new Vector3(0f, 0f, 40f);
		// With the player at the origin, HostageNear is 5 away and HostageFar 60, on either side
		// of the distanceTrigger of 10.
		Hostage("HostageNear", 5f, safeZone);
		Hostage("HostageFar", 60f, safeZone);

		Texture[] uniforms = Textures("Uniform", 3), helmets = Textures("Helmet", 2), faces = Textures("Face", 3);
		foreach (string name in new[] { "Terrorist1", "Terrorist2" })
		{
			GameObject terrorist = Root(name);
			// Five untextured materials, each printed as "-" by the renderer until a texture is
			// set.
			terrorist.AddComponent<SkinnedMeshRenderer>().materials = Enumerable.Range(0, 5).Select(i => new Material { name = "Material" + i }).ToArray();
			ChangeTerrorist_M looks = terrorist.AddComponent<ChangeTerrorist_M>();
			looks.ref_uniform = uniforms;
			looks.ref_helmet = helmets;
			looks.ref_face = faces;
		}
		// The GameController root comes before the hostage roots, so its Awake fills the hub's
		// ref_gameController first.
		Activate();
	}

	static void Hostage(string name, float distance, Transform destination)
	{
		GameObject hostage = Root(name);
		hostage.transform.position = new Vector3(distance, 0f, 0f);
		hostage.AddComponent<Animator>();
		hostage.AddComponent<NavMeshAgent>();
		HostageAI ai = hostage.AddComponent<HostageAI>();
		ai.distanceTrigger = 10f;
		ai.destroyTime = 3f;
		ai.ref_dest = destination;
	}

	static Mission_SelectionUI.Missions_Meta Mission(GameObject missions, int number)
	{
		GameObject mission = Make("Mission" + number, missions);
		// Mission1 costs 250 and Mission6 costs 1500; each Lock child starts active.
		return new Mission_SelectionUI.Missions_Meta { ref_mission = mission, ref_lockImg = Make("Lock", mission), price = 250 * number };
	}

	static Store_Inventroy.Inventory_subTypes Item(GameObject panel, string name, int price, int quantity, bool weapon)
	{
		GameObject item = Make(name, panel);
		// Only weapons get an "Equipped" label; medkits leave equipped_text null.
		return new Store_Inventroy.Inventory_subTypes { inventory_Sub_name = name, ref_obj = item.AddComponent<Button>(),
			equipped_text = weapon ? Label("Equipped", item, "Equipped") : null, price = price, quantity = quantity };
	}

	static Texture[] Textures(string kind, int count)
	{
		return Enumerable.Range(1, count).Select(i => new Texture { name = kind + i }).ToArray();
	}

	// A root waits, inactive, for Activate, so that no script wakes before its fields are wired.
	static GameObject Root(string name)
	{
		GameObject root = new GameObject(name);
		root.SetActive(false);
		roots.Add(root);
		return root;
	}

	static void Activate()
	{
		// Each SetActive(true) runs Awake and OnEnable in that tree at once; Start waits for the
		// next frame.
		roots.ForEach(root => root.SetActive(true));
		// Emptied so the next builder's Activate touches only its own roots.
		roots.Clear();
	}

	static GameObject Make(string name, GameObject parent, bool active = true)
	{
		GameObject made = new GameObject(name);
		// Under a root that is still inactive, the child and any script added to it stay asleep
		// whatever this flag says.
		made.SetActive(active);
		made.transform.SetParent(parent.transform);
		return made;
	}

	static Text Label(string name, GameObject parent, string text = "")
	{
		Text label = Make(name, parent).AddComponent<Text>();
		label.text = text;
		return label;
	}
}
