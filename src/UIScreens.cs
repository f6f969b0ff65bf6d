using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Menu screens: 0 main menu, 1 missions, 2 the screen after a mission is chosen, 3 store,
/// 4 cash store. Each screen left is remembered, so Back walks the way back to the menu.
/// </summary>
public class UIScreens : MonoBehaviour {

	public GameObject[] ref_Screens;
	int currentScreen;
	Stack<int> previousScreens = new Stack<int> ();

	void Start ()
	{
		Singleton<Game_Controller>.Instance.ref_UIScreens = this;
	}

	public void setScreen (int index)
	{
		previousScreens.Push (currentScreen);
		showScreen (index);
	}

	public void BackPressed ()
	{
		if (previousScreens.Count > 0)
			showScreen (previousScreens.Pop ());
	}

	void showScreen (int index)
	{
		ref_Screens [currentScreen].SetActive (false);
		currentScreen = index;
		ref_Screens [currentScreen].SetActive (true);
	}
}
