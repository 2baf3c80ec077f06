/*
 * Scene header shared by the app's screens. On Start it pushes the current scene onto
 * ParentScenesManager's stack unless the scene is in the skip list. It then shows or hides the
 * back, more and background objects based on login status and scene name. The back button and
 * Escape pop that stack and load the scene it returns, while Escape on main or login asks to quit.
 * moreMenuDown picks the in-game or out-of-game menu using the same scene lists as Start.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UIParentHeader : MonoBehaviour
{
	public GameObject bgGo;
	public GameObject menuGo;
	public GameObject btnBack;
	public GameObject btnMore;
	public GameObject moreMenu_inGame;
	public GameObject moreMenu_outGame;
	
	GameObject currentMoreMenu;
	public List<string> skipSceneList;

	List<string> inGameSceneList;
	List<string> outGameSceneList;

	/// <summary>
	/// Game scenes and the talk scene are not pushed onto the back stack in Start.
	/// </summary>
	string[] skipSceneArray = new string[] {
		ParentScenesManager.Scene_GameFmlx,
		ParentScenesManager.Scene_GameWtpgs,
		ParentScenesManager.Scene_GameWtpgsIntro,
		ParentScenesManager.Scene_GameXnal,
		ParentScenesManager.Scene_GameTxy,
		ParentScenesManager.Scene_GameRnl,
		ParentScenesManager.Scene_GameGsblEasy,
		ParentScenesManager.Scene_GameGsblHard,
		ParentScenesManager.Scene_Talk
	};

	void Start ()
	{
		skipSceneList = new List<string> (skipSceneArray);

		inGameSceneList = new List<string> (ParentScenesManager.inGameSceneArray);
		outGameSceneList = new List<string> (ParentScenesManager.outGameSceneArray);

		menuGo.SetActive (false);

		if (!skipSceneList.Contains (Application.loadedLevelName)) {
			ParentScenesManager.getInstance ().pushScene (Application.loadedLevelName);
		}

		// Back is hidden when the user is logged out and on the main scene, and is shown
		// everywhere else.
		if (ParentUser.getInstance ().loginStatus == ParentUser.UserLoginStatus_out ||
		    Application.loadedLevelName == ParentScenesManager.Scene_Main) {
			btnBack.SetActive (false);
		} else {
			btnBack.SetActive (true);
		}

		// More is shown only to a logged-in user, on a scene whose name contains "Game" or that is
		// listed in either scene array. For example, a logged-out user never sees it, even in a
		// game.
		if (ParentUser.getInstance ().loginStatus == ParentUser.UserLoginStatus_out) {
			btnMore.SetActive (false);
		} else if (Application.loadedLevelName.Contains ("Game") ||
			inGameSceneList.Contains (Application.loadedLevelName) ||
			outGameSceneList.Contains (Application.loadedLevelName)) {
			btnMore.SetActive (true);
		} else {
			btnMore.SetActive (false);
		}

		if (Application.loadedLevelName == ParentScenesManager.Scene_Login) {
			bgGo.SetActive (false);
		} else {
			bgGo.SetActive (true);
		}

		moreMenu_inGame.SetActive (false);
		moreMenu_outGame.SetActive (false);
	}

	/// <summary>
	/// When a scene for which isInNotBackList is true is destroyed, that scene is taken off the
	/// stack.
	/// </summary>
	void OnDestroy ()
	{
		//finished working scene ,pop and dispolay last scene
		if (ParentScenesManager.getInstance ().isInNotBackList (Application.loadedLevelName)) {
			ParentScenesManager.getInstance ().popTopScene (Application.loadedLevelName);
		}
	}

	void Update ()
	{
		// GetKeyDown is true only on the frame the key goes down, so a held key acts once.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			// On main or login, Escape asks to quit; Yes runs exitComfirmYes, and No only closes
			// the dialog.
			if (Application.loadedLevelName == ParentScenesManager.Scene_Main || 
			    Application.loadedLevelName == ParentScenesManager.Scene_Login) {

				UIParentComfirm.instance.ShowComfirm ("您想退出?", exitComfirmYes, null);
			}
		}
		// This is a separate check, so Escape also triggers back whenever the back button is
		// active.
		if (btnBack.activeSelf && Input.GetKeyDown (KeyCode.Escape)) {
			BackBtnDown();
		}
	}
	void exitComfirmYes ()
	{
		Application.Quit ();
	}
	
	//返回
	public void BackBtnDown ()
	{
		//在堆栈中获取首屏数据
		string firstSceneName = ParentScenesManager.getInstance ().popScene ();

		// When popScene returns null, no scene is loaded.
		if (firstSceneName != null) {
			//有数据,加载首屏数据
			ParentScenesManager.getInstance ().gotoScene (firstSceneName);
		}
	}

	//菜单
	public void MenuBtnDown ()
	{
		menuGo.SetActive (true);
	}

	//个人中心
	public void UserCenterBtnDown ()
	{
		// Both this and TaskListDown send a logged-out user to the login scene instead.
		if (ParentUser.getInstance ().loginStatus == ParentUser.UserLoginStatus_out) {
			ParentScenesManager.getInstance ().gotoScene (ParentScenesManager.Scene_Login);
		} else {
			ParentScenesManager.getInstance ().gotoScene (ParentScenesManager.Scene_UserInfo);
		}
	}
	
	//成长历程
	public void TaskListDown ()
	{
		if (ParentUser.getInstance ().loginStatus == ParentUser.UserLoginStatus_out) {
			ParentScenesManager.getInstance ().gotoScene (ParentScenesManager.Scene_Login);
		} else {
			ParentScenesManager.getInstance ().gotoScene (ParentScenesManager.Scene_UserCenter);
		}
	}

	//自我评估
	public void TestListDown ()
	{
		ParentScenesManager.getInstance ().gotoScene (ParentScenesManager.Scene_Problems);
	}

	//场景
	public void SceneListDown ()
	{
		ParentScenesManager.getInstance ().gotoScene (ParentScenesManager.Scene_TalkList);
	}

	//关于
	public void AboutDown ()
	{
		MenuBackDown ();

		UIParentComfirm.instance.ShowTips ("此模块暂未开通");
	}

	public void MenuBackDown ()
	{
		menuGo.SetActive (false);
	}

	//more菜单
	public void moreMenuDown ()
	{
		// Both menus are hidden first so that a second press never leaves the other one open.
		moreMenu_inGame.SetActive (false);
		moreMenu_outGame.SetActive (false);
		currentMoreMenu = null;

		// A scene whose name contains "Game" counts as in-game even if it is also in the
		// out-of-game list, because this branch is checked first.
		if (Application.loadedLevelName.Contains ("Game") ||
			inGameSceneList.Contains (Application.loadedLevelName)) {
			currentMoreMenu = moreMenu_inGame;
		} else if (outGameSceneList.Contains (Application.loadedLevelName)) {
			currentMoreMenu = moreMenu_outGame;

		}


		if (currentMoreMenu != null) {
			currentMoreMenu.SetActive (true);
			// A click on the menu object itself hides it through menu_returnDown.
			UIEventListener.Get (currentMoreMenu).onClick = menu_returnDown;
		}
	}

	public void menu_mainDown ()
	{
		ParentScenesManager.getInstance ().gotoScene (ParentScenesManager.Scene_Main);
	}

	public void menu_myTrainDown ()
	{
		ParentScenesManager.getInstance ().gotoScene (ParentScenesManager.Scene_Training);
	}

	public void menu_userDown ()
	{
		ParentScenesManager.getInstance ().gotoScene (ParentScenesManager.Scene_UserInfo);
	}



	public void menu_backDown ()
	{
		ParentScenesManager.getInstance ().gotoScene (ParentScenesManager.Scene_TrainingInfo);
	}
	public void menu_returnDown (GameObject go)
	{
		print(".....menu_returnDown......");
		go.SetActive (false);
	}
}
