// Task cards, the user centre, the profile and the start-up questionnaire, through the host's
// scene table against the server stand-in.
using UnityEngine;
using Xunit;

/// <summary>
/// Every test registers through Game or first enters as a visitor, then drives the task,
/// user-centre and profile scenes.
/// </summary>
public class UserTests
{
	/// <summary>From the home screen: the task list, its first (owned) card, finished.</summary>
	static void FinishFirstCard (Game g)
	{
		// Must start on the home scene. taskItemPrefab without an index is the first card, the one
		// these tests finish.
		g.Do ("click UIParentMainNew.taskDown");
		g.Do ("click taskItemPrefab");
		g.Do ("click btnFinish");
	}

	/// <summary>Types into an input, presses the button and returns the tip shown (closing it).</summary>
	static string Submit (Game g, string input, string text, string button)
	{
		// Returns the tip, or null when none is shown. A shown tip is closed, so the next Submit
		// cannot read a stale label.
		g.Do ("type " + input + " " + text);
		g.Do ("click " + button);
		string tip = g.Label ("tipsGo/lblContent");
		if (tip != null)
			g.Do ("click tipsGo");
		return tip;
	}

	[Fact]
	public void TaskCardIsFinishedAndListShowsIt ()
	{
		using Game g = new Game ();
		g.Register ();
		// A new user's list shows 每天一个拥抱 with its normal texture, 家庭会议 with its gray texture, and
		// no finished mark.
		string list = g.Do ("click UIParentMainNew.taskDown");
		Assert.Contains ("taskItemPrefab/textureCard <taskcard1/每天一个拥抱>", list);
		Assert.Contains ("taskItemPrefab/textureCard <taskcard1_gray/家庭会议>", list);
		Assert.DoesNotContain ("goFinish", list);
		string card = g.Do ("click taskItemPrefab");
		Assert.Equal ("每天一个拥抱", g.Label ("UIParentTaskCard/lblTitle"));
		Assert.Contains ("textureIcon <taskcard/任务卡_通用>", card);
		// The difficulty row has star 1 empty and the intimacy row has star 4 full.
		Assert.Contains ("starDifficulty/starSprites_1 (星-空)", card);
		Assert.Contains ("starIntimacy/starSprites_4 (星-满)", card);
		// Finish marks the card as done and returns to parentTask. Reopening the card shows the
		// finished icon and one completed day.
		Assert.Contains ("goFinish (已完成)", g.Do ("click btnFinish"));
		Assert.Equal ("parentTask", g.Scene);
		Assert.Contains ("sptFinishIcon (已完成)", g.Do ("click taskItemPrefab"));
		Assert.Equal ("1", g.Label ("lblCompleteDays"));
		g.Do ("click UIParentTaskCard/btnBack");
		Assert.Equal ("parentTask", g.Scene);
	}

	[Fact]
	public void TaskListAndUserCentreFromAnUnreachableServerShowTheFailureTip ()
	{
		using Game g = new Game ();
		g.Register ();
		// With every request failing, neither the task list nor the user centre may keep the
		// loading overlay on screen. The user centre scene still opens and shows the failure tip.
		ParentHttpTools.baseUrl = "http://127.0.0.1:9/";
		Assert.DoesNotContain ("loadingGo", g.Do ("click UIParentMainNew.taskDown"));
		Assert.Equal ("接口调用失败", g.Label ("tipsGo/lblContent"));
		Assert.DoesNotContain ("loadingGo", g.Do ("click UIParentHeader.TaskListDown"));
		Assert.Equal ("parentUserCenter", g.Scene);
		Assert.Equal ("接口调用失败", g.Label ("tipsGo/lblContent"));
	}

	[Fact]
	public void CardLeftByBackThenAnotherFinishedLeavesTheListHome ()
	{
		using Game g = new Game ();
		g.Register ();
		// One card is finished, then the first card is opened and left by its own back button, and
		// the second card is finished. Header Back from the list must still lead to parentMain.
		FinishFirstCard (g);
		g.Do ("click taskItemPrefab");
		g.Do ("click UIParentTaskCard/btnBack");
		g.Do ("click taskItemPrefab#2");
		g.Do ("click btnFinish");
		Assert.Equal ("parentTask", g.Scene);
		g.Do ("click UIParentHeader.BackBtnDown");
		Assert.Equal ("parentMain", g.Scene);
	}

	[Fact]
	public void UserCentreShowsUserAndCardsByTab ()
	{
		using Game g = new Game ();
		g.Register ();
		FinishFirstCard (g);
		// TaskListDown opens the user centre. After one finished card it shows a score of 5, 1 day
		// and level 1. The default tab lists cards still to do and Tab1 lists finished ones.
		string todo = g.Do ("click UIParentHeader.TaskListDown");
		Assert.Equal ("parentUserCenter", g.Scene);
		Assert.Equal ("5", g.Label ("lblAllScore"));
		Assert.Equal ("1", g.Label ("lblInsistValue"));
		Assert.Equal ("1", g.Label ("lblLevel"));
		Assert.Contains ("userProfileGo (头像)", todo);
		Assert.Contains ("starSatisfaction/starSprites_2 (星-半)", todo);
		Assert.Contains ("taskItemPrefab/lblTitle: 睡前聊十分钟", todo);
		Assert.DoesNotContain ("每天一个拥抱", todo);
		string done = g.Do ("click Tab1");
		Assert.Contains ("taskItemPrefab/lblTitle: 每天一个拥抱", done);
		Assert.DoesNotContain ("睡前聊十分钟", done);
		g.Do ("click taskItemPrefab");
		Assert.Equal ("parentTaskCard", g.Scene);
		Assert.Equal ("每天一个拥抱", g.Label ("UIParentTaskCard/lblTitle"));
	}

	[Fact]
	public void ProfileEditsAvatarNicknamePasswordSexAndAge ()
	{
		using Game g = new Game ();
		// As a visitor, tapping the nickname only brings up the log-in tip. OK closes that tip
		// before Register runs.
		g.Do ("click UIParentLogin.vistorDown");
		g.Do ("click UIParentBottomTab.button2Down");
		g.Do ("click lblNickName");
		Assert.Equal ("您尚未登录，请登录", g.Label ("tipsWithBtnGo/lblContent"));
		g.Do ("click tipsWithBtnGo/btnOK");
		g.Register ();
		g.Do ("click UIParentBottomTab.button2Down");
		g.Do ("click sptUserProfile");
		Assert.Contains ("sptUserProfile (爸爸-3)", g.Do ("click userProfile3"));
		g.Do ("click lblNickName");
		// Chinese characters count 2 each, so abcde (5) is under the 6-to-20 range and fails,
		// while 小明爸 (6) is accepted with no tip.
		Assert.Equal ("用户昵称请保持6-20位，中文字符算2位", Submit (g, "IptNickName", "abcde", "goNickNamePanel/BtnDown"));
		Assert.Null (Submit (g, "IptNickName", "小明爸", "goNickNamePanel/BtnDown"));
		Assert.Equal ("小明爸", g.Label ("lblNickName"));
		g.Do ("click lblPwd");
		// A short password fails the rule. A confirmation that differs fails next. A matching
		// confirmation succeeds.
		Assert.Equal ("密码长度需要大于6位，且小于12位，字母和数字", Submit (g, "IptPwd", "abc", "goPwdPanel/BtnDown"));
		g.Do ("type IptPwd xyz98765");
		Assert.Equal ("两次输入的密码不一样，请确认", Submit (g, "IptPwdAgain", "xyz98766", "goPwdPanel/BtnDown"));
		Assert.Equal ("密码修改成功", Submit (g, "IptPwdAgain", "xyz98765", "goPwdPanel/BtnDown"));
		// Sex is chosen in the parentAppStartInfo scene, and the choice shows back on the profile.
		// For age, the last tap, ButtonAge3, sets the label and returns to parentUserInfo.
		g.Do ("click lblSex");
		Assert.Equal ("parentAppStartInfo", g.Scene);
		g.Do ("click ButtonSexBoy");
		Assert.Equal ("男", g.Label ("lblSex"));
		g.Do ("click lblAge");
		g.Do ("click ButtonAge2");
		g.Do ("click ButtonAge3");
		Assert.Equal ("parentUserInfo", g.Scene);
		Assert.Equal ("三年级", g.Label ("lblAge"));
		// The new avatar and nickname also appear in the user centre.
		Assert.Contains ("userProfileGo (爸爸-3)", g.Do ("click UIParentHeader.TaskListDown"));
		Assert.Equal ("小明爸", g.Label ("lblUserName"));
	}

	[Fact]
	public void StartTestPicksItemsSubmitsAndGuidesToTheProblem ()
	{
		using Game g = new Game ();
		g.Register ();
		// The start-up questionnaire is opened directly by its scene name, not through a button.
		Application.LoadLevel (ParentScenesManager.Scene_StartTest);
		Assert.Contains ("TestItemPrefab/spriteContent (问题-1)", g.Do ("show"));
		Assert.Equal ("1/3", g.Label ("lblPage"));
		// It has three pages. Two Next clicks reach page 3, which shows item 11. An item is
		// selected there, and Pre shows 2/3.
		g.Do ("click UIParentStartTest.NextPageDown");
		Assert.Contains ("TestItemPrefab/spriteContent (问题-11)", g.Do ("click UIParentStartTest.NextPageDown"));
		Assert.Contains ("TestItemPrefab (问题按钮-选中)", g.Do ("click TestItemPrefab"));
		g.Do ("click UIParentStartTest.PrePageDown");
		Assert.Equal ("2/3", g.Label ("lblPage"));
		// Submit opens parentProblems with an intro overlay that points at a category. OnIntroNext
		// closes that overlay.
		string problems = g.Do ("click UIParentStartTest.SubmitDown");
		Assert.Equal ("parentProblems", g.Scene);
		Assert.Contains ("IntroPanel/spriteIntroPanelBg (蒙版-4)", problems);
		Assert.Contains ("IntroPanel/IntroConfirmDown/SpriteDes/SpriteProblem (亲子沟通问题)", problems);
		Assert.DoesNotContain ("IntroPanel", g.Do ("click UIProblemList.OnIntroNext"));
	}
}
