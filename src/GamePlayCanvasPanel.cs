/*
 * Runs the gameplay screen's UI. Awake stops the background music, and Start registers the panel
 * with Game_Controller. Completion and failure are reported by other code, delayed with Invoke,
 * and then open status panel 1 or 2. Button presses play a click, wait, and then switch on the
 * button name to change time scale, toggle panels or reload the scene. Most of these transitions
 * also try to show an ad through show_custom_Videos.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using Heyzap;
public class GamePlayCanvasPanel : MonoBehaviour
{
	//Variables
	public GameObject ref_LoadingScreen;
	/// <summary>
	/// Indexed by position: 0 is the pause panel, 1 the completion panel and 2 the failure panel,
	/// so three entries are needed.
	/// </summary>
	public GameObject[] ref_gameStatusPanel;
	//Unity Function
	void Awake()
	{
		if(Game_Controller.Instance.ref_soundController != null)
			Game_Controller.Instance.ref_soundController.ref_AudioSourceBG.Stop();
	}
	//Use this for Initialization
	void Start()
	{
	   // Set in Start, which runs after every Awake, so other objects reach this panel through
	   // Game_Controller.
	   Game_Controller.Instance.ref_GamePlayCanvas = this;
	}

	//Update is called every frame
	void Update()
	{

	}
	/// <summary>
	///  Start Game
	/// </summary>
	public void StartGame()
	{
		Game_Controller.Instance.ref_gameController.SetGameSettings();
	}
	
	void GameCompleteVoiceOver() 
	{
	Game_Controller.Instance.ref_soundController.playGameComplete();
	}
	public void GameCompleted()
	{
		// The voice-over plays at 2 s and the completion panel opens at 7 s. Invoke uses scaled
		// time, so a timeScale of 0 holds both back.
		Invoke("GameCompleteVoiceOver",2f);
		Invoke("GameComplete",7f);
	}
	public void GameFailed()
	{
		Invoke("GameFail",0.24f);
	}
	void GameComplete()
	{
	   ref_gameStatusPanel[1].SetActive(true);
	   show_custom_Videos();
	}
	void GameFail()
	{
	   ref_gameStatusPanel[2].SetActive(true);
	   show_custom_Videos();
	}
	
	public void ResetTime()
	{
	    Time.timeScale = 1f;
	}
	/// <summary>
	/// UIButton's Button Events
	/// </summary>
	/// <param name="name">Name.</param>
	public void ButtonClicked(string name)
	{
	StartCoroutine(buttonClick(name));
	}
	IEnumerator buttonClick(string btn_name)
	{
		if(Game_Controller.Instance.ref_soundController != null)
	    Game_Controller.Instance.ref_soundController._BtnSound();
		// Real time, so the pause panel's buttons still answer while timeScale is 0.
		yield return new WaitForSecondsRealtime(0.1f);
	    switch (btn_name)
	    {
	        case "Pause":
					show_custom_Videos();
	            	Time.timeScale = 0f;
	            	ref_gameStatusPanel[0].SetActive(true);
	        break;
	        case "Resume":
	            	Time.timeScale = 1f;
	            	ref_gameStatusPanel[0].SetActive(false);
	        break;
	        case "Home":
			       // Home shows the loading screen and restores time; this method loads no scene
			       // for it.
			       ref_LoadingScreen.SetActive(true);
				   show_custom_Videos();
				   Time.timeScale = 1f;
		    break;
	        case "Restart":
			     show_custom_Videos();
				 // Time scale survives a scene load, so it is reset to 1 to keep the reloaded
				 // level from staying paused.
				 SceneManager.LoadScene(Application.loadedLevelName);
				 Time.timeScale = 1f;
					break;
				
					
	        case "Next":
							Game_Controller.Instance.selected_Level++;
			      				// With totalLevels 10, going from 9 gives 10, which is kept. Going
			      				// from 10 gives 11, which is pulled back to 10.
			      				if(Game_Controller.Instance.selected_Level>=Game_Controller.Instance.totalLevels)
                       {
                    	Game_Controller.Instance.selected_Level =Game_Controller.Instance.totalLevels;
                       }
						SceneManager.LoadScene(Application.loadedLevelName);
                  		Time.timeScale = 1f;
        
	      				ref_LoadingScreen.SetActive(true);
	           
	        break;
		}
		
	}

    #region Ads
    private void show_custom_Videos()
    {
		// Ad networks are tried in order, and only the first one that is ready is shown.
		if (Advertisement.IsReady())
			Advertisement.Show();
		else
		if (HZIncentivizedAd.IsAvailable())
		{
			HZIncentivizedAd.Show();

		} else if (GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().interstitial != null)
        {
			GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
        }

	}
    

    #endregion
}
