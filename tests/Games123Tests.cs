// Games 1 (父母类型), 2 (问题抛给谁) and 3 (喜怒哀乐知多少), each started from its course in
// parentTrainingInfo and played to its result and detail, with play logs, analytics and review;
// then a redo of game 2, game 2 judged on its second round alone, game 3 ending after three right
// hard answers in a row, and the course refreshed after game 1.
using System;
using System.Linq;
using Xunit;

/// <summary>
/// Plays games 1 to 3 through the shell, starting from a course screen. StartCourse registers,
/// opens a course and presses its go button, which lands on that course's first game. The helpers
/// read the game managers' current items to pick right or wrong answers without fixed content.
/// LoggedAnswer reads the answer the server printed for the current play's serial id. Tests check
/// scenes, labels, counts of sprite and label text and analytics begin and end lines. They then
/// open detail pages and the game item's review, and compare it with the first result screen.
/// </summary>
public class Games123Tests
{
	/// <summary>Logs in, opens the n-th course from the course list and starts its first game.</summary>
	static string StartCourse (Game g, int course)
	{
		g.Register ();
		g.Course (course);
		// Course 1 starts game 1 and course 2 starts game 3. The returned screen text carries the
		// game's start log lines.
		return g.Do ("click UIParentTrainingInfo.btnGoDown");
	}

	/// <summary>The last answer the stand-in logged for the game being played.</summary>
	static string LoggedAnswer ()
	{
		// Matching on the serial id counts only the current play's answers, and the last match
		// wins. For example, "2" is logged after game 1's no button.
		return Game.Sms ("serialid=" + ParentGameManager.getInstance ().gameSerialid, @"answerid=(\S+)");
	}

	/// <summary>Answers game 2's six items, right where rights has a '1'.</summary>
	static void PlayWtpgs (Game g, string rights)
	{
		// Each item needs "wait 10" before its question panel exists, which the NotNull check
		// asserts.
		g.Do ("click UIParentWtpgsIntro.NextBtnDown");
		for (int i = 0; i < 6; i++) {
			g.Do ("wait 10");
			Assert.NotNull (Shell.FindObject ("UIParentWtpgs/goQuestion"));
			bool yes = ParentGameWtpgsManager.getInstance ().CurrentItem.rightAnswer == 1;
			// Yes is clicked when the item's rightAnswer being 1 agrees with the wanted outcome.
			// rightAnswer 1 with '1' gives Yes, rightAnswer 0 with '1' gives No, and '0' flips
			// both. rights needs at least six characters.
			g.Do ("click UIParentWtpgs.answerBtn" + (yes == (rights [i] == '1') ? "Yes" : "No") + "Down");
		}
	}

	/// <summary>Picks the item's emotion type, then its words (right) or as many other words of that type (wrong), unless already picked.</summary>
	static void XnalAnswer (Game g, bool right, int words = 2)
	{
		ParentGameXnalItem item = ParentGameXnalManager.getInstance ().currentItem;
		// type is the 1-based index of the item's emotion type, and answer holds 1-based indexes
		// into EMOTION_WORDS.
		int type = Array.IndexOf (ParentGameXnalManager.EMOTION_TYPE, item.emotionType) + 1;
		int[] answer = item.emotionWords.Select (w => Array.IndexOf (ParentGameXnalManager.EMOTION_WORDS, w) + 1).ToArray ();
		// Words come five per type from 1, 6 and 11, so type 2 spans Word6 to Word10. Wrong picks
		// are that range minus the right words, and a type outside 1 to 3 throws.
		int first = new [] { 1, 6, 11 } [type - 1];
		g.Do ("click Type" + type);
		// Take caps the picks at the right answer's length, so words 1 picks one. A word already
		// selected is skipped rather than clicked again.
		foreach (int w in (right ? answer : Enumerable.Range (first, 5).Except (answer).ToArray ()).Take (Math.Min (words, answer.Length)))
			if (!Shell.FindObject ("Word" + w).GetComponent<UIParentXnalChoseItem> ().isSelected)
				g.Do ("click Word" + w);
		g.Do ("click UIParentXnal.nextBtnDown");
	}

	[Fact]
	public void Game1FromCourseToResultDetailAndReview ()
	{
		using Game g = new Game ();
		string start = StartCourse (g, 1);
		Assert.Contains ("Umeng EventBegin Game_1", start);
		Assert.Contains ("Umeng PageBegin parentGame_fmlx", start);
		Assert.Equal ("parentGame_fmlx", g.Scene);
		g.Do ("click UIParentFmlx.noBtnDown");
		Assert.Equal ("2", g.Label ("UIParentFmlx/lblIndex"));
		Assert.Equal ("2", LoggedAnswer ());
		g.Do ("click UIParentFmlx.preBtnDown");
		Assert.Equal ("1", g.Label ("UIParentFmlx/lblIndex"));
		Assert.Equal (1, Game.Count (g.Do ("click UIParentFmlx.nextBtnDown"), "(翻页圆点)"));
		// The first no answered item 1, and after back and next the loop answers items 2 to 9 (i =
		// 1, 2 no, 3 to 8 yes). That makes nine answers, three no and six yes, matching the counts
		// 6 and 3 and "接受了6个".
		for (int i = 1; i < 9; i++)
			g.Do ("click UIParentFmlx." + (i < 3 ? "no" : "yes") + "BtnDown");
		Assert.Contains ("Umeng EventEnd Game_1", g.screen);
		Assert.Equal ("parentGame_fmlx_result", g.Scene);
		string result = g.screen;
		Assert.Contains ("sptType (包容型)", result);
		Assert.Contains ("接受了6个", g.Label ("UIParentFmlxResult/lblContent"));
		Assert.Equal (4, Game.Count (result, "(星-满)"));

		g.Do ("click UIParentFmlxResult.btnDetailDown");
		Assert.Equal ("6", g.Label ("lblYesNum"));
		Assert.Equal ("3", g.Label ("lblNoNum"));
		Assert.Equal (3, Game.Count (g.screen, "lblChoise_no: 不可以接受"));
		// Each of the nine items shows one explanation, in its yes or no form.
		Assert.Equal (9, Game.Count (g.screen, "Explain_yes: ") + Game.Count (g.screen, "lblNoExplain_no: "));
		g.Do ("click UIParentFmlxResultDetail.ReturnDown");
		g.Do ("click UIParentGameItem.reveiewDown");
		// Only the log lines after "-- log" may differ between the review and the result screen.
		Assert.Equal (result.Split ("-- log") [0], g.screen.Split ("-- log") [0]);
	}

	[Fact]
	public void Game2AfterGame1PassesWithRightAnswers ()
	{
		using Game g = new Game ();
		StartCourse (g, 1);
		for (int i = 0; i < 9; i++)
			g.Do ("click UIParentFmlx.yesBtnDown");
		Assert.Contains ("Umeng EventBegin Game_2", g.Do ("click UIParentFmlxResult.btnNextDown"));
		Assert.Equal ("parentGame_wtpgs_intro", g.Scene);
		PlayWtpgs (g, "111111");
		Assert.Contains ("Umeng EventEnd Game_2", g.screen);
		// All six answers were right, so the last one logged equals the sixth shown item's
		// rightAnswer.
		Assert.Equal ("" + ParentGameWtpgsManager.getInstance ().itemShowList [5].rightAnswer, LoggedAnswer ());
		Assert.Equal ("parentGame_wtpgs_result", g.Scene);
		Assert.Contains ("sptTitle (通过)", g.screen);
		Assert.Contains ("sptContent (通过评语文字)", g.screen);

		g.Do ("click UIParentWtpgsResult.showDetail");
		Assert.Equal (6, Game.Count (g.screen, "sptRight (正确)"));
		Assert.Equal (6, Game.Count (g.screen, "lblExplain: "));
		g.Do ("click UIParentWtpgsResultDetail.ReturnDown");
		g.Do ("click UIParentGameItem#2.reveiewDown");
		Assert.Contains ("sptTitle (通过)", g.screen);
	}

	[Fact]
	public void Game3FromCourseToResultDetailAndReview ()
	{
		using Game g = new Game ();
		Assert.Contains ("Umeng EventBegin Game_3", StartCourse (g, 2));
		Assert.Equal ("parentGame_xnal", g.Scene);
		g.Do ("click UIParentXnal.nextBtnDown");
		Assert.Equal ("请选择情绪和具体情绪词语", g.Label ("tipsGo/lblContent"));
		// Five wrong easy answers bring up the difficulty panel, and nextDifficult opens item 6.
		for (int i = 0; i < 5; i++)
			XnalAnswer (g, false);
		Assert.NotNull (Shell.FindObject ("UIParentXnal/goResultDifficule1"));
		g.Do ("click UIParentXnal.nextDifficult");
		Assert.Equal ("例6", g.Label ("UIParentXnal/lblIndex"));
		// One word on a hard item brings the two-word tip. The loop then answers item 6 again,
		// since selected words are skipped, and items 7 to 10.
		XnalAnswer (g, false, 1);
		Assert.Equal ("请选择两个具体情绪词语", g.Label ("tipsGo/lblContent"));
		for (int i = 0; i < 5; i++)
			XnalAnswer (g, false);
		// A hard answer is logged as digits, '@', digits, '_', digits.
		Assert.Matches (@"^\d+@\d+_\d+$", LoggedAnswer ());
		Assert.Contains ("Umeng EventEnd Game_3", g.screen);
		Assert.Equal ("parentGame_xnal_result", g.Scene);
		Assert.Equal ("0", g.Label ("lblScore"));
		string content = g.Label ("UIParentXnalResult/lblContent");
		Assert.NotEmpty (content);

		g.Do ("click UIParentXnalResult.btnDetailDown");
		// Ten wrong answers give ten wrong marks, ten explanations and a score of 0.
		Assert.Equal (10, Game.Count (g.screen, "(错误)"));
		Assert.Equal (10, Game.Count (g.screen, "lblExplain: "));
		g.Do ("click UIParentXnalResultDetail.ReturnDown");
		g.Do ("click UIParentGameItem.reveiewDown");
		Assert.Equal ("parentGame_xnal_result", g.Scene);
		Assert.Equal ("0", g.Label ("lblScore"));
		Assert.Equal (content, g.Label ("UIParentXnalResult/lblContent"));
	}

	[Fact]
	public void Game2RedoPlaysAgain ()
	{
		using Game g = new Game ();
		StartCourse (g, 1);
		for (int i = 0; i < 9; i++)
			g.Do ("click UIParentFmlx.yesBtnDown");
		g.Do ("click UIParentFmlxResult.btnNextDown");
		PlayWtpgs (g, "111111");
		g.Do ("click UIParentWtpgsResult.showDetail");
		g.Do ("click UIParentWtpgsResultDetail.RedoDown");
		Assert.Equal ("parentGame_wtpgs_intro", g.Scene);
		// Redo restarts at the intro, and six wrong answers now give a fail.
		PlayWtpgs (g, "000000");
		Assert.Equal ("parentGame_wtpgs_result", g.Scene);
		Assert.Contains ("sptTitle (失败)", g.screen);
	}

	[Fact]
	public void Game2PassIsJudgedOnTheSecondRoundAlone ()
	{
		using Game g = new Game ();
		StartCourse (g, 1);
		for (int i = 0; i < 9; i++)
			g.Do ("click UIParentFmlx.yesBtnDown");
		g.Do ("click UIParentFmlxResult.btnNextDown");
		// Only the third and fourth items are answered right, and the result is a fail.
		PlayWtpgs (g, "001100");
		Assert.Contains ("sptTitle (失败)", g.screen);
	}

	[Fact]
	public void Game3EndsAfterThreeRightHardAnswersInARow ()
	{
		using Game g = new Game ();
		StartCourse (g, 2);
		// Five right easy answers and then three right hard answers end the game at item 8, so the
		// detail shows eight right marks.
		for (int i = 0; i < 5; i++)
			XnalAnswer (g, true);
		g.Do ("click UIParentXnal.nextDifficult");
		for (int i = 5; i < 8; i++)
			XnalAnswer (g, true);
		Assert.Equal ("parentGame_xnal_result", g.Scene);
		g.Do ("click UIParentXnalResult.btnDetailDown");
		Assert.Equal (8, Game.Count (g.screen, "(正确)"));
	}

	[Fact]
	public void Game1ResultRefreshesTheCourse ()
	{
		using Game g = new Game ();
		StartCourse (g, 1);
		for (int i = 0; i < 9; i++)
			g.Do ("click UIParentFmlx.yesBtnDown");
		// Backing out of game 1's result shows the course with one start button and no lock.
		string course = g.Do ("click UIParentHeader.menu_backDown");
		Assert.Equal ("parentTrainingInfo", g.Scene);
		Assert.Equal (1, Game.Count (course, "btnStart [button]"));
		Assert.DoesNotContain ("btnLock", course);
	}
}
