/*
 * Shows the mission list with lock icons and lets the player open an unlocked mission or buy a
 * locked one with gold. Awake reads the unlocked count from PlayerPrefs and clamps it to the
 * configured list. Start registers with Game_Controller and applies that count to the lock icons.
 * A tap plays a sound and waits 0.1 s, then either selects the mission and moves to screen 2 or
 * tries a purchase through Store_Inventroy, reporting the result in a pop-up.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class Mission_SelectionUI : MonoBehaviour {
		
	/// <summary>
	/// Number of unlocked missions, 1 by default; with 3 configured missions a saved value of 5
	/// becomes 3.
	/// </summary>
	int availableMissions;
	public GameObject ref_popUP;
	public Text ref_heading;
	public Text ref_msg;
		
  #region ref_total_missions_Meta

	[Serializable]
	public class Missions_Meta
	{
		public GameObject ref_mission;
		public GameObject ref_lockImg;
		public bool is_Available;
		public int price;
	}
	public Missions_Meta[] ref_total_missions;
		
  #endregion

	void OnEnable() {
		ref_popUP.SetActive (false);
	}

  void Awake () {
		availableMissions = PlayerPrefs.GetInt("UnlockedMissions" , 1);
		if (availableMissions > ref_total_missions.Length) {
			availableMissions = ref_total_missions.Length;

		}

	}

	void unlockedMissions()
	{
		// Missions before availableMissions are open and the rest are locked; for example, 2 of 4
		// opens indices 0 and 1.
		for (int i = 0; i <ref_total_missions.Length; i++) {
			if (i<availableMissions) {
				ref_total_missions[i].is_Available = true;
				ref_total_missions [i].ref_lockImg.SetActive (false);
			} 
			else {
				ref_total_missions [i].is_Available  = false;
				ref_total_missions [i].ref_lockImg.SetActive (true);
			}
		}	
	}

	void Start () {
		Singleton<Game_Controller> .Instance.ref_Mission_SelectionUI = this;
		Singleton<Game_Controller>.Instance.totalMissions=ref_total_missions.Length;
		unlockedMissions ();
	}
	#region UITaps
	/// <summary>
	/// missionNO is 1-based; buttonClick subtracts one to index ref_total_missions.
	/// </summary>
	public void ButtonClicked(int missionNO)
    {
        StartCoroutine(buttonClick(missionNO));
    }
	#endregion

	IEnumerator buttonClick(int mission_NO)
	{
		Singleton<Game_Controller> .Instance.ref_soundController._BtnSound ();
		int mission_index = mission_NO - 1;

        yield return new WaitForSeconds(0.1f);

        if (ref_total_missions [mission_index].is_Available) {
			Singleton<Game_Controller> .Instance.selected_Mission = mission_NO;
			Singleton<Game_Controller> .Instance.ref_UIScreens.setScreen (2);
		} 

		else if (!ref_total_missions [mission_index].is_Available) {
			// On success the mission opens at once, then the price is taken in gold and the
			// mission number is passed to Game_Controller.unlockMissionNO.
			if (Singleton<Game_Controller>.Instance.ref_Store_Inventory.isValidPurchase (ref_total_missions [mission_index].price)) {
				ref_total_missions [mission_index].is_Available = true;
				ref_total_missions [mission_index].ref_lockImg.SetActive (false);
				Singleton<Game_Controller>.Instance.ref_Store_Inventory.Consume_Total_Gold (ref_total_missions [mission_index].price);
				Singleton<Game_Controller>.Instance.unlockMissionNO (mission_NO);
				ref_heading.text="Congratulation";
				ref_msg.text="You have successfully unlocked the next Mission.";
				ref_popUP.SetActive(true);
			}
			else {
				ref_heading.text="Not enough Coins";
				ref_msg.text="Go to sotre and purchase some Coins.";
				ref_popUP.SetActive(true);

	      	     }
		}
	}

	public void Disable_POPUP()
	{
		Singleton<Game_Controller> .Instance.ref_soundController._BtnSound ();
		ref_popUP.SetActive (false);
	}
}
