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
    /// available, shows it; AdCallbackhandler grants the 100 coins once it has been watched to the end.
    /// </summary>
    void OnEnable()  
	{
		if(Video_Status())
		{
			HZIncentivizedAd.SetDisplayListener(delegate(string adState, string adTag) {
				if (adState == "incentivized_result_complete")
					AdCallbackhandler(ShowResult.Finished);
				else if (adState == "incentivized_result_incomplete")
					AdCallbackhandler(ShowResult.Skipped);
			});
			HZIncentivizedAd.Show();
		}else
		{
			heading_Dialouge.text = "Failed";
			description_Dialouge.text = "Video Is Not Available Please Try Again Later Thanks!";
		}
	}

	void OnDisable()
	{
		HZIncentivizedAd.SetDisplayListener(null);
	}

	// Use this for initialization
	void Start()
	{
		
	}

    /// <summary>
    /// Only a finished view grants coins; a skipped one tells the player so, and a failed one is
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
		        heading_Dialouge.text = "Failed";
			    description_Dialouge.text = "Watch The Whole Video To Get 100 Coins!";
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
		StartCoroutine(buttonClick(name));
	}
	IEnumerator buttonClick(string name)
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
