/*
 * Drives the main menu. On Awake it requests AdMob banner, interstitial and rewarded-video ads,
 * caches Chartboost ads, initialises Unity Ads, syncs the remove-ads button with the saved flag
 * and starts a connectivity check. Start registers the menu with Game_Controller, hides its
 * dialogs and the banner, and shows a Chartboost ad one second later. Button taps go through a
 * coroutine that plays a click sound, waits 0.1 s and then switches on the button name. OnDisable
 * and OnEnable toggle the top bar's Exit/Back button through the shared TopBarUI, and the enable
 * flag pairs each re-enable with an earlier disable.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using ChartboostSDK;
using UnityEngine.Advertisements;

public class MainMenuUI : MonoBehaviour {

 #region References

	public GameObject SettingDialouge;
	public GameObject ExitDialouge;
	public GameObject removeAdsButton;
    public GameObject Daily_Panel;
    /// <summary>
    /// Set by OnDisable so the next OnEnable knows the menu is coming back from being hidden; it
    /// starts false, so the first enable on load does nothing.
    /// </summary>
    bool enable=false;
    public GameObject Video_Dialouge;
 #endregion

//Enable And Disable Banner

    void OnEnable()
    {
        // Runs only after an OnDisable: calling ChangeButton a second time swaps the top bar back
        // to the Exit button, and clearing the flag waits for the next disable.
        if (enable)
        {
            Singleton<Game_Controller>.Instance.ref_TopBarUI.ChangeButton();
            enable = false;
            Debug.Log("OnEnalbe called ");
            // bannerView is null until AdMob has created it, so every banner access in this class
            // is guarded this way.
            if (GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().bannerView != null)
            {
                GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().bannerView.Hide();
            }
        }
    }

    void OnDisable()
    {
        Singleton<Game_Controller>.Instance.ref_TopBarUI.ChangeButton();
        enable = true;
    }

//Caching ads for ChartBoost and Loading Ads
    void Awake()
    {
        // This needs a scene object named Admob carrying GoogleMobileAdsDemoScript; otherwise
        // GameObject.Find returns null and these calls throw.
        GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().RequestBanner();
        GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().RequestInterstitial();
        GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().RequestRewardBasedVideo();

        Chartboost.cacheInterstitial(CBLocation.Default);
        Chartboost.cacheRewardedVideo(CBLocation.Default);

        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
        if (Advertisement.isSupported)
        {
            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
        }
        else
        {
            Debug.Log("Platform not supported");
        }
        // removeAds is 1 once ads are removed. On first run the key is created as 0 and the button
        // is shown; if the key exists but is not 1, the button keeps the active state set in the
        // scene.
        if (PlayerPrefs.HasKey("removeAds"))
        {
            PlayerPrefs.SetInt("removeAds", PlayerPrefs.GetInt("removeAds"));
            if (PlayerPrefs.GetInt("removeAds") == 1)
            {
                removeAdsButton.SetActive(false);
            }
        }
        else
        {
            PlayerPrefs.SetInt("removeAds", 0);
            removeAdsButton.SetActive(true);
        }
        // Only logs whether the ping finished; nothing else reads the result.
        StartCoroutine(CheckForConnection());
    }

//Showing ads on MainMenuUI with the help of ChartBoost and Admob
    void Start()
    {
        if (GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().bannerView != null)
        {
            GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().bannerView.Hide();
        }
        // Invoke finds ShowChart by its name string, so renaming that method silently stops the ad
        // from showing.
        Invoke("ShowChart",1f);
        // Other screens reach the menu through this reference, for example TopBarUI forwarding its
        // Exit tap.
        Singleton<Game_Controller>.Instance.ref_MainMenuUI = this;
        Video_Dialouge.SetActive(false);
		SettingDialouge.SetActive (false);
		ExitDialouge.SetActive (false);
		Singleton<Game_Controller>.Instance.ref_soundController.Play_backGroundMusic ();
		// These two weapon flags are forced to 1 on every start, so both weapons stay unlocked
		// whatever the store has saved.
		PlayerPrefs.SetInt ("Pistol",1);
		PlayerPrefs.SetInt ("unlockedM16",1);
	}

    void ShowChart()
    {
        // Prefers a rewarded video when Chartboost has one cached, and otherwise falls back to an
        // interstitial.
        if (Chartboost.hasRewardedVideo(CBLocation.Default))
        {
            Chartboost.showRewardedVideo(CBLocation.Default);
        }
        else
        {
            Chartboost.showInterstitial(CBLocation.Default);
        }
        Debug.Log("showing chart boost ");
    }

	#region UITaps
	/// <summary>
	/// The name must match a case in buttonClick exactly; any other name only plays the click
	/// sound.
	/// </summary>
	public void ButtonClicked(string name)
    {
        StartCoroutine(buttonClick(name));
    }
	#endregion

    void showInterstitial()
    {
        GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
    }

  IEnumerator buttonClick(string name)
  {
		// Exit skips the sound because TopBarUI plays it before forwarding Exit here, so the sound
		// does not play twice.
		if (name != "Exit") {
			Singleton<Game_Controller>.Instance.ref_soundController._BtnSound ();
		}
        yield return new WaitForSeconds(0.1f);
        switch (name)
            {
            case "Play":
                    // An AdMob interstitial is shown before the switch to UI screen 1.
                    showInterstitial();

                ActionHandler.setUIScreen(1);
                   break;

            case "MoreApps":
                Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000&hl=en");
                break;
            case "RateUs":
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.shooter.game&hl=en");
                break;
            // Setting and Daily_Reward show the banner behind their panels, while Exit hides it
            // before opening the exit dialog.
            case "Setting":
                SettingDialouge.SetActive(true);
                if (GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().bannerView != null)
                {
                    GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().bannerView.Show();
                }
                
                break;
            case "FreeCoins":
                Video_Dialouge.SetActive(true);
                break;
			case "Exit":
	              if (GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().bannerView != null)
    	            {
        	            GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().bannerView.Hide();
            	    }
                 ExitDialouge.SetActive(true);
                break;
                case "Daily_Reward":
                if (GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().bannerView != null)
                {
                    GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().bannerView.Show();
                }
                Daily_Panel.SetActive(true);
                break;
             case "Game_Featured":
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.featured.game");
                break;
        }
    }

    IEnumerator CheckForConnection()
    {
        // Polls every 0.1 s for a fixed 8 seconds without stopping early, so isDone is read only
        // once that time has passed.
        Ping png = new Ping("8.8.8.8");

        float startTime = Time.time;

        while (Time.time < startTime + 8f)
        {
            yield return new WaitForSeconds(0.1f);
        }
        if (png.isDone)
        {
            print("Connected!");
        }
        else
        {
            print("Not Connected!");
        }
    }

}
