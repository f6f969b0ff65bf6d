using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.Advertisements;
using Heyzap;

public class Video_Screen : MonoBehaviour {

	public Text heading_Dialouge;

	public Text description_Dialouge;

    /// <summary>
    /// Runs on every activation, so each opening rechecks availability and, when a video is
    /// available, grants another 100 coins.
    /// </summary>
    void OnEnable()  
	{
		if(Video_Status())
		{
			HZIncentivizedAd.Show();
			heading_Dialouge.text = "Congrats";
			description_Dialouge.text = "100 Coins Rewarded Succesfully!";
			Game_Controller.Instance.ref_Store_Inventory.Set_Total_Gold(100);
		}else
		{
			heading_Dialouge.text = "Failed";
			description_Dialouge.text = "Video Is Not Available Please Try Again Later Thanks!";
		}
	}

	// Use this for initialization
	void Start()
	{
		
	}

    /// <summary>
    /// Only a finished view updates the dialog and grants coins; skipped and failed results are
    /// just logged.
    /// </summary>
    void AdCallbackhandler(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
		        heading_Dialouge.text = "Congrats";
			    description_Dialouge.text = "100 Coins Rewarded Succesfully!";
				Game_Controller.Instance.ref_Store_Inventory.Set_Total_Gold(100);
                Debug.Log("Ad Finished. Rewarding player...");

                break;
            case ShowResult.Skipped:
                Debug.Log("Ad skipped. Son, I am dissapointed in you");
                break;
            case ShowResult.Failed:
                Debug.Log("I swear this has never happened to me before");
                break;
        }
    }

	public bool Video_Status() 
    {
        if (HZIncentivizedAd.IsAvailable()) 
		{
			return true;
        }
		return false;
    }

    public void ButtonClicked(string name)
	{
		StartCoroutine(butttonClick(name));
	}
	IEnumerator butttonClick(string name)
	{
		
		Game_Controller.Instance.ref_soundController._BtnSound();
		yield return new WaitForSeconds(0.1f);
		// Only BACK is handled; any other name just plays the click sound.
		switch(name)
		{		
			case "BACK":
				gameObject.SetActive(false);
			break;
				
				
		}
	
	}
}
