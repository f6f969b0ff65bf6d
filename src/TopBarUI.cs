/*
 * Shows the gold and gems totals and handles the top bar's buttons. While enabled it subscribes
 * UpdateTopbar to ActionHandler.ref_UpdateUI, so each store change that raises that event
 * refreshes both labels. Taps are ignored while Constants.isDialougeScreen is set. Otherwise they
 * play a sound, wait 0.1 s, and then either navigate through Game_Controller's screen manager or
 * forward Exit to the main menu. ChangeButton swaps which of Exit and Back is visible; MainMenuUI
 * calls it when it is hidden or shown again.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TopBarUI : MonoBehaviour {

	#region References
    public GameObject BackButton;
    public GameObject ExitButton;
	public Text Gold_text;
	public Text Gems_Text;
    #endregion

	void OnEnable()
	{
		// Subscribing here and unsubscribing in OnDisable keeps the event from calling this
		// component while it is inactive.
		ActionHandler.ref_UpdateUI += UpdateTopbar;
	}

	void OnDisable()
	{
		ActionHandler.ref_UpdateUI -= UpdateTopbar;
	}

	public void UpdateTopbar()
	{
		// A missing key reads as 0.
		Gold_text.text = PlayerPrefs.GetInt ("Gold").ToString ();
		Gems_Text.text = PlayerPrefs.GetInt ("Gems").ToString ();
	}

    void Start ()
    {
        Singleton<Game_Controller>.Instance.ref_TopBarUI = this;
		UpdateTopbar ();
    }

    #region UITaps
    public void ButtonClicked(string name)
    {
		// Blocks the whole bar while the store's purchase pop-up is open.
		if (Constants.isDialougeScreen == true) {
			return;
		}
		StartCoroutine(buttonClick(name));
    }
    #endregion

    IEnumerator buttonClick(string name)
    {
		Singleton<Game_Controller> .Instance.ref_soundController._BtnSound ();
        yield return new WaitForSeconds(0.1f);
        switch (name)
        {
	        case "Back":
	            Singleton<Game_Controller>.Instance.ref_UIScreens.BackPressed();
		            break;
            case "Store":
				if (GameObject.Find ("Admob").GetComponent<GoogleMobileAdsDemoScript> ().bannerView != null) {
					GameObject.Find ("Admob").GetComponent<GoogleMobileAdsDemoScript> ().bannerView.Show ();
				}
                    Singleton<Game_Controller>.Instance.ref_UIScreens.setScreen(3);
                    break;
            case "IAP":
				if (GameObject.Find ("Admob").GetComponent<GoogleMobileAdsDemoScript> ().bannerView != null) {
					GameObject.Find ("Admob").GetComponent<GoogleMobileAdsDemoScript> ().bannerView.Show ();
				}
                    Singleton<Game_Controller>.Instance.ref_UIScreens.setScreen(4);
                    break;
          case "Exit":
				if (GameObject.Find ("Admob").GetComponent<GoogleMobileAdsDemoScript> ().bannerView != null) {
					GameObject.Find ("Admob").GetComponent<GoogleMobileAdsDemoScript> ().bannerView.Hide ();
				}
                Singleton<Game_Controller>.Instance.ref_MainMenuUI.ButtonClicked(name);
                break;
            // Achivements and LeaderBoard only play the click sound.
            case "Achivements":
                break;
	        case "LeaderBoard":
                    break;


        }
       
    }
    public void ChangeButton()
    {
        // Toggles based on Exit's own active state, so each call swaps the pair and two calls
        // return it to where it started.
        if (!ExitButton.activeSelf)
        {
            ExitButton.SetActive(true);
            BackButton.SetActive(false);
        }
        else
        {
            ExitButton.SetActive(false);
            BackButton.SetActive(true);
        }


    }
}
