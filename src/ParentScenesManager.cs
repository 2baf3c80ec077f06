/*
 * Holds the scene-name constants and a single navigation history used to load scenes and to work
 * out where a back action leads. gotoScene records a start time and starts an asynchronous load,
 * and SceneLoaded logs the milliseconds elapsed since then, so it is meaningful only after a
 * gotoScene call. pushScene records scenes on a stack and resets it to a fixed base path for the
 * main, training and training-info scenes. popScene throws away the current scene and returns the
 * one beneath it. notBackList is a separate list that isInNotBackList checks by name.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class ParentScenesManager {
	public static string Scene_StartInfo = "parentAppStartInfo";//应用开始页,没有登陆状态或者没有测试先到应用开始页，已经弃用
	public static string Scene_StartTest = "parentAppStartTest";//应用开始页,没有登陆状态或者没有测试先到应用开始页

	public static string Scene_Login = "parentLogin";
	public static string Scene_Problems = "parentProblems";


	//领取任务卡
	public static string Scene_Talk = "parentTalk";
	public static string Scene_TalkResult = "parentTalkResult";
	public static string Scene_TaskList = "parentTask";
	public static string Scene_TaskCard = "parentTaskCard";
	//测试
	public static string Scene_TestList = "parentTestList";
	public static string Scene_Test = "parentTest";
	public static string Scene_TestIntro = "parentTestIntro";
	public static string Scene_TestResult = "parentTestResult";
	//用户中心
	public static string Scene_UserCenter = "parentUserCenter";
	public static string Scene_UserInfo = "parentUserInfo";

	public static string Scene_TalkList = "parentTalkList";//聊天开始,游戏开始页



	//训练开始
	public static string Scene_Main = "parentMain";
	public static string Scene_Training = "parentTraining";
	public static string Scene_TrainingInfo = "parentTrainingInfo";
	
	//反复乱序游戏
	public static string Scene_GameFmlx = "parentGame_fmlx";
	public static string Scene_GameFmlxResult = "parentGame_fmlx_result";
	public static string Scene_GameFmlxResultDetail = "parentGame_fmlx_resultDetail";
	
	//我图片说
	public static string Scene_GameWtpgs = "parentGame_wtpgs";
	public static string Scene_GameWtpgsResult = "parentGame_wtpgs_result";
	public static string Scene_GameWtpgsResultDetail = "parentGame_wtpgs_resultDetail";
	public static string Scene_GameWtpgsIntro = "parentGame_wtpgs_intro";
	
	//喜怒哀乐
	public static string Scene_GameXnal = "parentGame_xnal";
	public static string Scene_GameXnalResult = "parentGame_xnal_result";
	public static string Scene_GameXnalResultDetail = "parentGame_xnal_resultDetail";

	//挑小猩
	public static string Scene_GameTxy = "parentGame_txy";
	public static string Scene_GameTxyList = "parentGame_txy_list";
	public static string Scene_GameTxyResult = "parentGame_txy_result";
	public static string Scene_GameTxyResultDetail = "parentGame_txy_resultDetail";

	//谁会笑
	public static string Scene_GameRnl = "parentGame_rnl";
	public static string Scene_GameRnlResult = "parentGame_rnl_result";

	//王小小
	public static string Scene_GameWxxIntro = "parentGame_wxx_intro";
	public static string Scene_GameWxx = "parentGame_wxx";
	public static string Scene_GameWxxResult = "parentGame_wxx_result";
	public static string Scene_GameWxxLearn = "parentGame_wxx_learn";

	//挑选勃兰
	public static string Scene_GameGsblList = "parentGame_gsbl_list";
	public static string Scene_GameGsblEasy = "parentGame_gsbl_easy";
	public static string Scene_GameGsblHard = "parentGame_gsbl_hard";
	//离开游戏之后不记录的历史列表
	public static string[] outGameSceneArray={Scene_TrainingInfo};
	//不记录的历史列表
	public static string[] inGameSceneArray={Scene_TalkList,Scene_Talk,Scene_TalkResult};
	
	private static ParentScenesManager instance;
	/// <summary>
	/// The top entry is the current scene, and the entries beneath it are the earlier scenes to go
	/// back to.
	/// </summary>
	public Stack<string> scenesStack;
	public List<string> notBackList;
	private DateTime sceneStartTime;
	  
	public ParentScenesManager()
	{
		scenesStack = new Stack<String>();
		notBackList=new List<string>(new string[]{Scene_Test});
	}

	/// <summary>
	/// Lazy single instance, but the constructor is public, so instances made directly each have
	/// their own stack.
	/// </summary>
	public static ParentScenesManager getInstance()
	{
		if(instance==null)
		{
			instance = new ParentScenesManager();
		}
		return instance;
	}

	public void gotoScene(String sceneName)
	{
		// Saved for SceneLoaded; a second gotoScene before the level reports loaded overwrites it.
		sceneStartTime = DateTime.Now;
		Application.LoadLevelAsync(sceneName);
	}
	

	public void SceneLoaded() {
		DateTime nowTime = DateTime.Now;
		TimeSpan span = nowTime - sceneStartTime;
		Debug.Log ("##########" + Application.loadedLevelName + "\t" +span.TotalMilliseconds);
	}

	public void popTopScene(String sceneName)
	{
		// Pops only when the named scene is on top, so a stale or repeated call leaves the stack
		// unchanged.
		if (scenesStack.Count > 0 && scenesStack.Peek () == sceneName) {
			scenesStack.Pop ();
		}
	}

	//弹出栈一直弹到指定场景
	public void popStillScene(String sceneName,bool popbase=true)
	{
		// Discards everything above the topmost occurrence of sceneName, or empties the stack if
		// the name is absent. For example, with [Main, Training, A, B] from bottom to top and
		// sceneName Training, the result is [Main] when popbase is true and [Main, Training] when
		// it is false.
		while (scenesStack.Count > 0 && scenesStack.Peek () != sceneName) {
			scenesStack.Pop();
		}
		//弹出指定场景
		if (popbase && scenesStack.Count > 0 && scenesStack.Peek () == sceneName) {
			scenesStack.Pop ();
		}
	}
	
	public void pushScene(String s)
	{
		// These three scenes rebuild the history from scratch, so reaching them from anywhere
		// gives the fixed paths [Main], [Main, Training] and [Main, Training, TrainingInfo].
		if (s == Scene_Main) {
			scenesStack.Clear();	
		}
		if (s == Scene_Training) {
			scenesStack.Clear();
			scenesStack.Push (Scene_Main);
		}
		if (s == Scene_TrainingInfo) {
			scenesStack.Clear();
			scenesStack.Push (Scene_Main);
			scenesStack.Push (Scene_Training);
		}

		scenesStack.Push(s);
		Debug.Log("pushScene:"+s);
	}

	public String popScene() {

		// Drops the current scene, then removes and returns the one below it, so the returned
		// scene is no longer on the stack. For example, [Main, Training, X] returns Training and
		// leaves [Main]. With fewer than two entries the stack ends up empty and Scene_Main is
		// returned.
		if(scenesStack.Count>0)
		{
			scenesStack.Pop ();
		}
		if(scenesStack.Count>0)
		{
			return scenesStack.Pop();
		}
		
		return Scene_Main;
	}

	public bool isInNotBackList(string sceneName)
	{
		return notBackList.Contains(sceneName);
	}

	public void clear()
	{
		scenesStack.Clear();
	}
}
