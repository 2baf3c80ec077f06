// The scene table: there are no scene files, so each scene is its root scripts plus the few
// values a scene file would have held and the scripts cannot run without (array lengths, the
// inspector's button and toggle bindings, named children such as word buttons and toggles).
using System;
using System.Linq;
using UnityEngine;

public static class Scenes
{
	/// <summary>Each scene holds these, awake before the others.</summary>
	public static readonly Type[] shared = { typeof (UmengAnalysis), typeof (UIParentComfirm), typeof (UIParentLoading), typeof (UIParentHeader) };

	static void Add (string name, Action<GameObject> setup, params Type[] roots)
	{
		Engine.RegisterScene (name, new SceneDef { roots = shared.Concat (roots).ToArray (), setup = setup + Shared });
	}

	/// <summary>The shared scripts' scene values: the loading overlay hidden until a request shows it; the header's buttons as the inspector binds them: back, more, the menu button under the header bar, and the items of the menu and of both more menus.</summary>
	static void Shared (GameObject scene)
	{
		Script<UIParentLoading> (scene).loadingGo.SetActive (false);
		UIParentHeader header = Script<UIParentHeader> (scene);
		Button (header.gameObject, "btnBack", header, "BackBtnDown");
		Button (header.gameObject, "btnMore", header, "moreMenuDown");
		Button (header.bgGo, "btnMenu", header, "MenuBtnDown");
		foreach (string m in new [] { "UserCenterBtnDown", "TaskListDown", "TestListDown", "SceneListDown", "AboutDown", "MenuBackDown" })
			Button (header.menuGo, m, header, m);
		string[] more = { "menu_mainDown", "menu_myTrainDown", "menu_userDown", "menu_backDown" };
		foreach (string m in more)
			Button (header.moreMenu_inGame, m, header, m);
		foreach (string m in more.Take (3)) // out of a game there is no game to go back from
			Button (header.moreMenu_outGame, m, header, m);
	}

	static T Script<T> (GameObject scene) where T : Component
	{
		return scene.GetComponentsInChildren<T> (true).First ();
	}

	static GameObject Child (GameObject parent, string name, params Type[] components)
	{
		GameObject go = parent.transform.Find (name).gameObject;
		foreach (Type t in components)
			go.AddComponent (t);
		return go;
	}

	/// <summary>A button as the inspector would bind it: its click calls that method of target.</summary>
	static void Button (GameObject parent, string name, MonoBehaviour target, string method)
	{
		Child (parent, name, typeof (UIButton)).GetComponent<UIButton> ().onClick.Add (new EventDelegate (target, method));
	}

	/// <summary>A toggle as the inspector would set it: its group, whether it starts on, and the method its onChange calls.</summary>
	static UIToggle Toggle (GameObject parent, string name, int group, bool on, MonoBehaviour target, string method)
	{
		UIToggle t = Child (parent, name, typeof (UIToggle)).GetComponent<UIToggle> ();
		t.group = group;
		t.startsActive = on;
		if (target != null)
			t.onChange.Add (new EventDelegate (target, method));
		return t;
	}

	/// <summary>Emotion word buttons: button i shows word i, its id is i+1, its group is the row of its emotion type.</summary>
	static void WordButtons (GameObject root, int count, Func<int, int> group)
	{
		for (int i = 0; i < count; i++) {
			UIParentXnalChoseItem item = Child (root, "Word" + (i + 1)).AddComponent<UIParentXnalChoseItem> ();
			item.itemID = i + 1;
			item.group = group (i);
			item.gameObject.AddComponent<UIButton> ().onClick.Add (new EventDelegate (item, "onButtonDown"));
			Child (item.gameObject, "SpriteTitle", typeof (UISprite));
		}
	}

	/// <summary>Emotion type buttons "Type1".."TypeN": a toggle each, whose click calls typeDown with the button.</summary>
	static void TypeButtons (GameObject root, int count, MonoBehaviour target)
	{
		for (int i = 1; i <= count; i++) {
			GameObject go = Toggle (root, "Type" + i, 1, false, null, null).gameObject;
			go.AddComponent<UIButton> ().onClick.Add (new EventDelegate (target, "typeDown") { parameter = go });
		}
	}

	/// <summary>A star rating as the inspector would set it: full, half and empty sprite names, and the value of all stars.</summary>
	static void Stars (UIValueStar stars, float max)
	{
		stars.starSpriteNames = new [] { "星-满", "星-半", "星-空" };
		stars.maxNum = max;
	}

	public static void Register ()
	{
		foreach (Type t in shared)
			Engine.awakeFirst.Add (t.Name);
		Engine.arrayLengths ["UIParentTalk.answerTalkBtnList"] = 3;
		Engine.arrayLengths ["UIParentTalk.answerTalkLblList"] = 3;
		Engine.arrayLengths ["UIParentTxy.answerTalkBtnList"] = 3;
		Engine.arrayLengths ["UIParentTxy.answerTalkLblList"] = 3;
		Engine.arrayLengths ["UIParentTxyResultDetail.lblChoises"] = 3;
		Engine.arrayLengths ["UIValueStar.starSprites"] = 5;
		Engine.arrayLengths ["UIParentGsblHard.rightAudioList_man"] = 6;
		Engine.arrayLengths ["UIParentGsblHard.rightAudioList_women"] = 6;
		Engine.arrayLengths ["UIParentWxxLearn.audio_women"] = 6;
		Engine.arrayLengths ["UIParentWxxLearn.audio_man"] = 6;

		Add (ParentScenesManager.Scene_Login, scene => {
			UIParentLoginManager manager = Script<UIParentLoginManager> (scene);
			manager.goLogin = Script<UIParentLogin> (scene).gameObject;
			manager.goFindPwd = Script<UIParentFindPwd> (scene).gameObject;
			manager.goRegister = Script<UIParentRegister> (scene).gameObject;
		}, typeof (UIParentLoginManager), typeof (UIParentLogin), typeof (UIParentFindPwd), typeof (UIParentRegister));
		Add (ParentScenesManager.Scene_Main, scene => {
			UIParentBanner banner = Script<UIParentBanner> (scene); // the page dots' art: grey for each page, white for the current one
			banner.dotHuiPrefab.AddComponent<UISprite> ().spriteName = "翻页圆点-灰色";
			banner.dotBaiPrefab.AddComponent<UISprite> ().spriteName = "翻页圆点";
		}, typeof (UIParentMainNew), typeof (UIParentBanner), typeof (UIParentBottomTab));
		Add (ParentScenesManager.Scene_Training, null, typeof (UIParentTraining), typeof (UIParentBottomTab));
		Add (ParentScenesManager.Scene_TrainingInfo, scene => {
			GameObject info = Script<UIParentTrainingInfo> (scene).goInfo;
			for (int i = 1; i <= 4; i++) // one course picture a course, shown by its id
				Child (info, "infoPic" + i, typeof (UITexture));
			UIParentGameItem item = Script<UIParentTrainingInfo> (scene).gameItemPrefab.AddComponent<UIParentGameItem> ();
			foreach (var (button, method) in new [] { (item.btnStart, "startDown"), (item.btnRedo, "redoDown"), (item.btnReview, "reveiewDown"), (item.btnGoOn, "goOnDown"), (item.btnMore, "startDown") })
				button.onClick.Add (new EventDelegate (item, method)); // btnMore: a finished game 4 or 7 opens its list
		}, typeof (UIParentTrainingInfo));
		Add (ParentScenesManager.Scene_UserInfo, scene => {
			UIParentUserInfo info = Script<UIParentUserInfo> (scene);
			Child (info.goNickNamePanel, "IptNickName", typeof (UIInput));
			Child (info.goPwdPanel, "IptPwd", typeof (UIInput));
			Child (info.goPwdPanel, "IptPwdAgain", typeof (UIInput));
		}, typeof (UIParentUserInfo), typeof (UIParentBottomTab));
		Add (ParentScenesManager.Scene_UserCenter, scene => {
			Stars (Script<UIParentUserCenter> (scene).starSatisfaction, 100);
			Script<UIParentUserCenter> (scene).taskConfirmPanel.gameObject.SetActive (false); // no code opens it, only closes it
			TabManager tabs = Script<UIParentUserCenter> (scene).tabManager;
			for (int i = 0; i < 2; i++) {
				TabItem tab = Child (tabs.gameObject, "Tab" + i).AddComponent<TabItem> ();
				tab.tabIndex = i;
				tab.tabManager = tabs;
			}
		}, typeof (UIParentUserCenter));
		Add (ParentScenesManager.Scene_TaskList, scene => {
			UIParentTaskListItem item = Script<UIParentTaskList> (scene).taskItemPrefab.AddComponent<UIParentTaskListItem> ();
			item.goFinish.AddComponent<UISprite> ().spriteName = "已完成";
		}, typeof (UIParentTaskList));
		Add (ParentScenesManager.Scene_TaskCard, scene => {
			UIParentTaskCard card = Script<UIParentTaskCard> (scene);
			card.sptFinishIcon.spriteName = "已完成";
			Stars (card.starDifficulty, 5);
			Stars (card.starIntimacy, 5);
		}, typeof (UIParentTaskCard));
		Add (ParentScenesManager.Scene_TestList, scene => {
			Script<UIParentTestList> (scene).listItemPrefab.AddComponent<UIParentTestListItem> ().sptFinish.spriteName = "已完成";
		}, typeof (UIParentTestList));
		Add (ParentScenesManager.Scene_TestIntro, null, typeof (UIParentTestIntro));
		Add (ParentScenesManager.Scene_Test, null, typeof (UIParentTest));
		Add (ParentScenesManager.Scene_TestResult, scene => {
			UIParentTestResult result = Script<UIParentTestResult> (scene);
			Toggle (result.gameObject, "resultMode", 1, true, result, "OnToggleValueChange");
			result.goAdviceTog = Toggle (result.gameObject, "adviceMode", 1, false, result, "OnToggleValueChange").gameObject;
			// score and result text show under goResult, the advice under goAdvice
			result.lblScore.transform.SetParent (result.goResult.transform);
			result.lblResult.transform.SetParent (result.goResult.transform);
			result.lblAdvice.transform.SetParent (result.goAdvice.transform);
		}, typeof (UIParentTestResult));
		Add (ParentScenesManager.Scene_Problems, scene => {
			UIProblemList problems = Script<UIProblemList> (scene);
			// the guide overlay: its mask and both confirm boxes are inside IntroPanel
			foreach (GameObject part in new [] { problems.spriteIntroPanelBg.gameObject, problems.IntroConfirmDown, problems.IntroConfirmUp })
				part.transform.SetParent (problems.IntroPanel.transform);
			// the quotes' tween: ten seconds a pass, then the next quote
			problems.flowText.twPos.duration = 10;
			problems.flowText.twPos.onFinished.Add (new EventDelegate (problems.flowText, "onLabelFlowFinish"));
		}, typeof (UIProblemList));
		Add (ParentScenesManager.Scene_TalkList, null, typeof (UIParentTalkList));
		Add (ParentScenesManager.Scene_Talk, scene => {
			UIParentTalk talk = Script<UIParentTalk> (scene);
			for (int i = 0; i < 3; i++) { // each answer button has its collider, which the talk turns off while lines play
				talk.answerTalkLblList [i].transform.SetParent (talk.answerTalkBtnList [i].transform);
				talk.answerTalkBtnList [i].gameObject.AddComponent<BoxCollider> ();
			}
			Child (talk.confirmObj, "btnConfirm", typeof (UIButton));
			Stars (talk.satisfactionValue, 100);
		}, typeof (UIParentTalk));
		Add (ParentScenesManager.Scene_TalkResult, null, typeof (UIParentTalkResult));
		Add (ParentScenesManager.Scene_StartInfo, null, typeof (UIParentStartInfo));
		Add (ParentScenesManager.Scene_StartTest, null, typeof (UIParentStartTest));

		Add (ParentScenesManager.Scene_GameFmlx, scene => {
			UIParentFmlx fmlx = Script<UIParentFmlx> (scene); // the yes and no tips show inside the tips panel
			fmlx.goYesTips.transform.SetParent (fmlx.goTips.transform);
			fmlx.goNoTips.transform.SetParent (fmlx.goTips.transform);
		}, typeof (UIParentFmlx));
		Add (ParentScenesManager.Scene_GameFmlxResult, scene => {
			GameObject degree = Script<UIParentFmlxResult> (scene).degreeGo;
			for (int i = 1; i <= 5; i++) // the rating's stars, shown up to the score
				Child (degree, "star" + i, typeof (UISprite)).GetComponent<UISprite> ().spriteName = "星-满";
		}, typeof (UIParentFmlxResult));
		Add (ParentScenesManager.Scene_GameFmlxResultDetail, null, typeof (UIParentFmlxResultDetail));
		Add (ParentScenesManager.Scene_GameWtpgsIntro, null, typeof (UIParentWtpgsIntro));
		Add (ParentScenesManager.Scene_GameWtpgs, null, typeof (UIParentWtpgs));
		Add (ParentScenesManager.Scene_GameWtpgsResult, null, typeof (UIParentWtpgsResult));
		Add (ParentScenesManager.Scene_GameWtpgsResultDetail, null, typeof (UIParentWtpgsResultDetail));
		Add (ParentScenesManager.Scene_GameXnal, scene => {
			UIParentXnal xnal = Script<UIParentXnal> (scene);
			TypeButtons (xnal.emotionTypeRoot, 3, xnal);
			WordButtons (xnal.emotionWordsRoot, ParentGameXnalManager.EMOTION_WORDS.Length, i => i < 5 ? 1 : i < 10 ? 2 : 3);
		}, typeof (UIParentXnal));
		Add (ParentScenesManager.Scene_GameXnalResult, null, typeof (UIParentXnalResult));
		Add (ParentScenesManager.Scene_GameXnalResultDetail, null, typeof (UIParentXnalResultDetail));
		Add (ParentScenesManager.Scene_GameTxy, scene => {
			UIParentTxy txy = Script<UIParentTxy> (scene);
			for (int i = 0; i < 3; i++) { // each answer button has its collider and sits in answerListGo, which the code hides while lines play
				txy.answerTalkLblList [i].transform.SetParent (txy.answerTalkBtnList [i].transform);
				txy.answerTalkBtnList [i].transform.SetParent (txy.answerListGo.transform);
				txy.answerTalkBtnList [i].gameObject.AddComponent<BoxCollider> ();
			}
		}, typeof (UIParentTxy));
		Add (ParentScenesManager.Scene_GameTxyList, scene => {
			UIParentTxyListItem item = Script<UIParentTxyList> (scene).listItemPrefab.AddComponent<UIParentTxyListItem> ();
			Button (item.gameObject, "goStart", item, "startDown");
			Button (item.gameObject, "goReview", item, "reviewDown");
			Button (item.gameObject, "goRedo", item, "redoDown");
		}, typeof (UIParentTxyList));
		Add (ParentScenesManager.Scene_GameTxyResult, null, typeof (UIParentTxyResult));
		Add (ParentScenesManager.Scene_GameTxyResultDetail, null, typeof (UIParentTxyResultDetail), typeof (UIParentResultDetailBtnGroupNew));
		Add (ParentScenesManager.Scene_GameRnl, scene => {
			UIParentRnl rnl = Script<UIParentRnl> (scene);
			TypeButtons (rnl.emotionTypeRoot, 2, rnl);
			WordButtons (rnl.emotionWordsRoot, ParentGameRnlManager.EMOTION_WORDS.Length, i => 1);
		}, typeof (UIParentRnl));
		Add (ParentScenesManager.Scene_GameRnlResult, null, typeof (UIParentRnlResult));
		Add (ParentScenesManager.Scene_GameWxxIntro, null, typeof (UIParentWxxIntro));
		Add (ParentScenesManager.Scene_GameWxx, scene => {
			GameObject wxx = Script<UIParentWxx> (scene).gameObject;
			for (int g = 1; g <= 3; g++)
				for (int i = 1; i <= 3; i++)
					Toggle (Child (wxx, "group" + g), "x_" + i, g, false, null, null);
		}, typeof (UIParentWxx));
		Add (ParentScenesManager.Scene_GameWxxResult, null, typeof (UIParentWxxResult));
		Add (ParentScenesManager.Scene_GameWxxLearn, null, typeof (UIParentWxxLearn));
		Add (ParentScenesManager.Scene_GameGsblList, scene => {
			UIParentGsblList list = Script<UIParentGsblList> (scene);
			Toggle (list.gameObject, "EasyMode", 1, true, list, "OnToggleValueChange");
			Toggle (list.gameObject, "HardMode", 1, false, list, "OnToggleValueChange");
		}, typeof (UIParentGsblList));
		Add (ParentScenesManager.Scene_GameGsblEasy, scene => {
			UIParentGsblEasy easy = Script<UIParentGsblEasy> (scene);
			easy.tglChoise1.name = "ChoiseItem1";
			easy.tglChoise2.name = "ChoiseItem2";
			foreach (UIToggle t in new [] { easy.tglChoise1, easy.tglChoise2 }) {
				t.group = 1;
				t.onChange.Add (new EventDelegate (easy, "OnToggleValueChange"));
			}
			// right/wrong and the analysis show inside the result panel
			easy.sptIsRight.transform.SetParent (easy.goResult.transform);
			easy.lblResult.transform.SetParent (easy.goResult.transform);
		}, typeof (UIParentGsblEasy));
		Add (ParentScenesManager.Scene_GameGsblHard, scene => {
			UIParentGsblHard hard = Script<UIParentGsblHard> (scene); // each record button sits in its view: new, modify
			hard.btnRecord.transform.SetParent (hard.goContentNew.transform);
			hard.btnModifyRecord.transform.SetParent (hard.goContentModify.transform);
			hard.goRecordStatus.SetActive (false); // shown only while a recording runs
		}, typeof (UIParentGsblHard));
		Add ("parentWebView", null, typeof (UIWebView));
	}
}
