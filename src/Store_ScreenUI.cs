/*
 * Runs the store screen. Tab buttons switch which item panel is shown, and item taps go to
 * Store_Inventroy.ItemClicked with the current panel as the category. The result pop-up is filled
 * in from Constants.isValidPurchase. Each tap plays a click sound and acts 0.1 s later through a
 * coroutine. popUP_Status also sets Constants.isDialougeScreen, which TopBarUI reads to ignore its
 * buttons while the pop-up is open.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;


public class Store_ScreenUI : MonoBehaviour {
	

    public GameObject[] ref_Btns;
	public GameObject[] ref_Pannles;
    public List<int> Pannels_List;
	public GameObject Video_Dialouge;
	public GameObject congrats_Dialouge_Btns;
	public GameObject not_Enough_Cash_Dialouge_Btns;

	public GameObject IsPurchaseSuccessDialouge;
	public Text PurchaseDialougeHeading;
	public Text PurchaseDialougeDescription;




    /// <summary>
    /// currentpannel is also the category index passed to ItemClicked, so the panel order in
    /// ref_Pannles must match ref_Inventory_Types.
    /// </summary>
    int currentpannel, previouspannel;

    // Use this for initialization
    void Start ()
    {
		congrats_Dialouge_Btns.SetActive (false);
		not_Enough_Cash_Dialouge_Btns.SetActive (false);
        Singleton<Game_Controller>.Instance.ref_Store_ScreenUI = this;
        // Starts on panel 1: ChangePannel(1) then hides and re-shows panel 1, and Pannels_List
        // goes from [1] to [1,1] and back to [1], because Remove drops only the first match.
        currentpannel = 1;
        previouspannel = 0;
         
        Pannels_List.Add(currentpannel);
		ChangePannel (currentpannel);
    }
		
	#region UITaps
	public void ButtonClicked(int ItemIndex)
    {
        StartCoroutine(buttonClick(ItemIndex));
    }

	public void SubItemClicked(int Index) {
		StartCoroutine(SubItemClick(Index));
	}

	public void BasicButtonClicked(string name) {
		StartCoroutine (BasicButtonClick (name));
	}
	#endregion


	IEnumerator SubItemClick(int ChildIndex) {
		Singleton<Game_Controller> .Instance.ref_soundController._BtnSound ();
		yield return new WaitForSeconds (0.1f);
		Singleton<Game_Controller>.Instance.ref_Store_Inventory.ItemClicked(currentpannel , ChildIndex);
	}

	IEnumerator buttonClick(int ParentIndex)
	{
		Singleton<Game_Controller> .Instance.ref_soundController._BtnSound ();
		yield return new WaitForSeconds(0.1f);
		// Index 2 is not a panel; it calls Game_Controller.unlockNextLevel instead.
		if(ParentIndex != 2)
		{
	     	ChangePannel(ParentIndex);
		}
		else
		{
			Singleton<Game_Controller>.Instance.unlockNextLevel();
		}
     }


	/// <summary>
	/// status only sets visibility and the dialog flag; the heading, text and button set come from
	/// Constants.isValidPurchase, which ItemClicked sets just before calling this.
	/// </summary>
	public void popUP_Status(bool status)
	{

		if (Constants.isValidPurchase == true) {
			congrats_Dialouge_Btns.SetActive (true);
			not_Enough_Cash_Dialouge_Btns.SetActive (false);
			PurchaseDialougeHeading.text = "Congrats";
			PurchaseDialougeDescription.text = "You Bought Successfully!";
		}else{
			not_Enough_Cash_Dialouge_Btns.SetActive (true);
			congrats_Dialouge_Btns.SetActive (false);
			PurchaseDialougeHeading.text = "Not Enough Cash";
			PurchaseDialougeDescription.text = "Watch Video To Earn Cash Or Go To Store To Purchase Cash";
		}
		IsPurchaseSuccessDialouge.SetActive (status);
		Constants.isDialougeScreen = status;
	}

	IEnumerator BasicButtonClick(string name) {
		Singleton<Game_Controller> .Instance.ref_soundController._BtnSound ();
		yield return new WaitForSeconds (0.1f);
		switch (name) {
		case "Cancel":
			popUP_Status (false);
			break;
		case "Store":
			// Closes the pop-up first, which clears isDialougeScreen, and then moves to screen 4.
			popUP_Status (false);
			Singleton<Game_Controller> .Instance.ref_UIScreens.setScreen (4);
			break;
		case "Video":
			Video_Dialouge.SetActive (true);
			break;
		}
	}

    void ChangePannel(int Index)
    {
        //For Barbtn
        if (Index == 0)
        {
            ref_Btns[1].GetComponent<Button>().interactable = true;
            ref_Btns[0].GetComponent<Button>().interactable = false;
        }
        else if (Index == 1)
        {
            ref_Btns[1].GetComponent<Button>().interactable = false;
            ref_Btns[0].GetComponent<Button>().interactable = true;
        }
		// previouspannel takes the old value before currentpannel changes, so the panel that was
		// visible is the one hidden.
		previouspannel = currentpannel;
		ref_Pannles[previouspannel].SetActive(false);
      
		currentpannel = Index;

		ref_Pannles[currentpannel].SetActive(true);
     
        Pannels_List.Add(currentpannel);
        Pannels_List.Remove(previouspannel);
	}



   }
