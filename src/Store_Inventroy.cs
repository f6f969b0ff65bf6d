/*
 * Keeps the player's store balances and stock in PlayerPrefs: gold, gems, armor, medikits and
 * which weapons are owned. Each change writes the new total to PlayerPrefs and then calls
 * UpdateUI, which raises ActionHandler.Update_UI so listeners such as the top bar refresh, and
 * rewrites the armor and medikit counters. ItemClicked is the purchase path the store screen uses.
 * It reads price and quantity from the inspector tables, checks gold, applies the item, sets
 * Constants.isValidPurchase and asks Store_ScreenUI to show the result pop-up. On first launch
 * Start grants one medikit.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public class Store_Inventroy : MonoBehaviour {
	
	public Text ref_Armor_Text;
	public Text ref_Madikit_Text;

	int Parent_Index;
	static Store_Inventroy _instance;
	#region inventory_Types_Meta

    /// <summary>
    /// Groups store items by category. Index 1 is treated as weapons by ItemClicked and
    /// UpdateGunStatus; for every other category, _PlayerPrefesKey names the counter that each
    /// purchase adds to.
    /// </summary>
    [Serializable]
    public class Inventory_Types
    {
        public string inventory_name;
        public string _PlayerPrefesKey;
        public Inventory_subTypes[] ref_Inventory_Sub_Types;
    }
		
    /// <summary>
    /// One buyable entry: its gold price, the quantity added per purchase, and the button and
    /// labels that display it.
    /// </summary>
    [Serializable]
    public class Inventory_subTypes
    {
        public string inventory_Sub_name;
        public Button ref_obj;
		public Text equipped_text;
        public Text ref_quantityText;
        public Text ref_priceText;
        public int price;
        public int quantity;
    }

    public Inventory_Types[] ref_Inventory_Types;
	#endregion
	#region ref_Scriptable_Data

	[Serializable]
	public class ref_IAP_Meta
	{
		public string Product_Name;
		public int Product_Price;
		public int Product_Quantity;
	}


	public ref_IAP_Meta[] ref_IAP_Data;
	#endregion
		
		void Start () {
	
		// First_Time stays 0 only until this block runs, so the free medikit is granted once.
		if(PlayerPrefs.GetInt("First_Time",0) == 0)
		{
	
			Set_Madikit(1);
			PlayerPrefs.SetInt ("First_Time" , 1);
		}



        Singleton<Game_Controller>.Instance.ref_Store_Inventory = this;
		UpdateUI ();
			
    }

	void OnEnable()
	{
		PlayerPrefs.SetInt ("Pistol",1);
		PlayerPrefs.SetInt ("unlockedM16",1);
		UpdateGunStatus();
	}
	#region helping_fun_for_UI	

    /// <summary>
    /// Zero or negative amounts are clamped to 0, so they leave the balance unchanged but still
    /// refresh the UI.
    /// </summary>
    public void Set_Total_Gold(int GoldValue)
    {
        if (GoldValue <= 0)
            GoldValue = 0;

        PlayerPrefs.SetInt("Gold",Get_Total_Gold() + GoldValue);

        UpdateUI();
    }


    /// <summary>
    /// Uses the same clamp and does no balance check of its own; ItemClicked and
    /// Mission_SelectionUI call isValidPurchase before calling this.
    /// </summary>
    public void Consume_Total_Gold(int GoldValue)
    {
        if (GoldValue <= 0)
            GoldValue = 0;

        PlayerPrefs.SetInt("Gold", Get_Total_Gold() - GoldValue);

        UpdateUI();
    }


    public int Get_Total_Gold()
    {
        return PlayerPrefs.GetInt("Gold", 0);
    }


    public void Set_Total_Gems(int GemsValue)
    {
        if (GemsValue <= 0)
            GemsValue = 0;

        PlayerPrefs.SetInt("Gems", Get_Total_Gems() + GemsValue);

        UpdateUI();
    }   


    public int Get_Total_Gems()
    {
        return PlayerPrefs.GetInt("Gems", 0);
    }
		

    void UpdateUI()
  	{
			ActionHandler.Update_UI ();
		    ref_Madikit_Text.text = Get_Madikit().ToString();
		    ref_Armor_Text.text = Get_Armor().ToString();
	}


	public void Set_Inventory(string key , int quantity)
	{
	// Adds quantity to the counter at key, starting from 0 if the key is missing; there is no
	// clamp, so a negative quantity lowers the counter.
	PlayerPrefs.SetInt (key, PlayerPrefs.GetInt (key, 0) + quantity);
	UpdateUI ();
	}

	public bool isValidPurchase(int price)
	{
		return Get_Total_Gold() >= price;
	}

	void unlockWeapon(string unlockedWeaponString)
	{
		PlayerPrefs.SetInt (unlockedWeaponString,1);
	}
	/// <summary>
	/// A weapon whose Weapon_Sub_Item flag is 1 gets a disabled button and shows its equipped
	/// label; any other value leaves it buyable.
	/// </summary>
	void UpdateGunStatus()
	{
		for (int i = 0; i < ref_Inventory_Types[1]. ref_Inventory_Sub_Types.Length ; i++) {
			if (Get_Weapon_Status (i) == 1 ) {
				ref_Inventory_Types [1].ref_Inventory_Sub_Types [i].ref_obj.interactable = false;
				ref_Inventory_Types [1].ref_Inventory_Sub_Types [i].equipped_text.enabled = true;
			}
			else
			{
				ref_Inventory_Types [1].ref_Inventory_Sub_Types [i].ref_obj.interactable = true;
				ref_Inventory_Types [1].ref_Inventory_Sub_Types [i].equipped_text.enabled = false;
			}
		}
	}


	public void ItemClicked(int Parent_Index,int Child_Index)
	{
		int price = ref_Inventory_Types [Parent_Index].ref_Inventory_Sub_Types[Child_Index].price;
		int quantity = ref_Inventory_Types [Parent_Index].ref_Inventory_Sub_Types[Child_Index].quantity;

		string inventory_Sub_name = ref_Inventory_Types [Parent_Index].ref_Inventory_Sub_Types[Child_Index].inventory_Sub_name;
		string _PlayerPrefesKey  = ref_Inventory_Types[Parent_Index]._PlayerPrefesKey;


		// Weapons are bought only once: an owned weapon matches neither branch, so the tap shows
		// no pop-up. A purchase stores both the index flag and a flag named by the item's
		// sub-name.
		if(Parent_Index == 1)
		{
			if (isValidPurchase (price) && !Is_Weapons_Already_Purchased(Child_Index)) {
				Debug.Log ("purchased successfully");
				Set_WeaponsList (Child_Index);
				Consume_Total_Gold (price);
				unlockWeapon (inventory_Sub_name);
				Constants.isValidPurchase = true;
				UpdateGunStatus ();
				Singleton<Game_Controller> .Instance.ref_Store_ScreenUI.popUP_Status(true);
			}
			else if (!isValidPurchase (price) && !Is_Weapons_Already_Purchased(Child_Index)) {
				Constants.isValidPurchase = false;
				Singleton<Game_Controller> .Instance.ref_Store_ScreenUI.popUP_Status(true);
			}
		}

		// Other categories can be bought repeatedly. For example, price 50 and quantity 3 with 120
		// gold leaves 70 gold and adds 3 to the category key.
		if (Parent_Index != 1) {
			if (isValidPurchase (price)) {
				Consume_Total_Gold (price);
				Set_Inventory (_PlayerPrefesKey, quantity);
				Constants.isValidPurchase = true;
				Singleton<Game_Controller> .Instance.ref_Store_ScreenUI.popUP_Status(true);
			}
			else {
				Constants.isValidPurchase = false;
				Singleton<Game_Controller> .Instance.ref_Store_ScreenUI.popUP_Status(true);
			}
		}
	}

	#endregion


	public void Set_Armor(int value)
	{
		if (value <= 0)
			value = 0;


		PlayerPrefs.SetInt("Armor" , Get_Armor() + value);
		UpdateUI ();
	}

	public int Get_Armor()
	{
		return PlayerPrefs.GetInt ("Armor" , 0);
	}

	public void Set_Madikit(int value)
	{
		if (value <= 0)
			value = 0;


		PlayerPrefs.SetInt("Madikit" , Get_Madikit() + value);
		UpdateUI ();
	}

	public int Get_Madikit()
	{
		return PlayerPrefs.GetInt ("Madikit" , 0);
	}

	/// <summary>
	/// Takes one medikit and reports whether any are left. With 3 stored it saves 2 and returns
	/// true; with 1 or 0 stored it saves 0 and returns false.
	/// </summary>
	public bool Consume_Madikit()
	{
		
		
		int madikitLeft = Get_Madikit() - 1;
		if (madikitLeft > 0) {
			PlayerPrefs.SetInt ("Madikit", madikitLeft);
			UpdateUI ();
			return true;
		} else {
			madikitLeft = 0;
			PlayerPrefs.SetInt ("Madikit", madikitLeft);
			UpdateUI ();
			return false;
		}
	}


	/// <summary>
	/// Ownership is a 0/1 flag stored under Weapon_Sub_Item followed by the index, for example
	/// Weapon_Sub_Item2.
	/// </summary>
	public void Set_WeaponsList(int c_Index)
	{
		PlayerPrefs.SetInt ("Weapon_Sub_Item" + c_Index, 1);
	}

	public bool Is_Weapons_Already_Purchased(int c_Index)
	{
		return Get_Weapon_Status(c_Index) != 0;
	}

	public int Get_Weapon_Status(int i)
	{
		return PlayerPrefs.GetInt("Weapon_Sub_Item"+i,0);
	}

}
