// Games 4 (听心语), 5 (忍耐力) and 6 (王小小) played from their courses to their results, a redo of
// game 6, and the review of a scene from the game-4 list, through the host's scene table against the
// server stand-in.
using Xunit;

public class Games456Tests
{
	/// <summary>Game 3, each item answered with words that are no item's answer; its result's next opens game 4.</summary>
	static void Game3 (Game g)
	{
		g.Do ("click UIParentTrainingInfo.btnGoDown");
		for (int i = 0; i < 10; i++) {
			if (i == 5)
				g.Do ("click UIParentXnal.nextDifficult");
			g.Do ("click Type1");
			g.Do ("click Word3");
			if (i >= 5)
				g.Do ("click Word4");
			g.Do ("click UIParentXnal.nextBtnDown");
		}
		g.Do ("click UIParentXnalResult.btnNextDown");
	}

	/// <summary>A game-4 talk: each answer (button index) once the lines are spoken, then the result button.</summary>
	static void Talk (Game g, params int[] answers)
	{
		foreach (int a in answers) {
			g.Do ("wait 10");
			g.Do ("click answerTalkBtnList_" + a);
		}
		g.Do ("wait 10");
		g.Do ("click UIParentTxy.resultDown");
	}

	/// <summary>The rest of game 5, every item answered "calm" (type 1).</summary>
	static void CalmAnswers (Game g, int items)
	{
		for (int i = 0; i < items; i++) {
			g.Do ("click Type1");
			g.Do ("click UIParentRnl.nextBtnDown");
		}
	}

	/// <summary>Registers, plays game 5 of course 3 calmly and opens game 6 past its intro.</summary>
	static Game Game6 ()
	{
		Game g = new Game ();
		g.Register ();
		g.Course (3);
		g.Do ("click UIParentGameItem.startDown");
		CalmAnswers (g, 10);
		g.Do ("click UIParentRnlResult.btnNextDown");
		g.Do ("click UIParentGameItem#2.startDown");
		g.Do ("click UIParentWxxIntro.NextBtnDown");
		return g;
	}

	/// <summary>The user's play log line on the stand-in's console, matched by the pattern's group.</summary>
	static string PlayLog (string pattern)
	{
		return Game.Sms ("userid=" + ParentUser.getInstance ().userID, pattern);
	}

	[Fact]
	public void Game4FirstPlayTalksToResultAndDetail ()
	{
		using Game g = new Game ();
		g.Register ();
		g.Course (2);
		Game3 (g);
		Assert.Equal ("parentGame_txy", g.Scene);
		Talk (g, 0, 0);
		Assert.Contains ("Umeng EventEnd Game_4", g.screen);
		Assert.Contains ("sptScore (A)", g.screen);
		Assert.Equal ("孩子感受到了你的倾听和理解，谈话很顺利。", g.Label ("UIParentTxyResult/lblContent"));
		Assert.Equal ("4", PlayLog ("gameid=4 sceneid=1 questionid=2 answerid=(\\d+)"));
		g.Do ("click UIParentTxyResult.btnDetailDown");
		Assert.Equal ("你很想念爷爷奶奶了吧。", g.Label ("lblChoises_1"));
		Assert.StartsWith ("你听出了孩子对上学的疲惫", g.Label ("lblExplain"));
	}

	[Fact]
	public void Game5AnswersEveryItemToScore ()
	{
		using Game g = new Game ();
		g.Register ();
		g.Course (3);
		g.Do ("click UIParentGameItem.startDown");
		g.Do ("click UIParentRnl.nextBtnDown");
		Assert.Equal ("还没有答题呢！", g.Label ("tipsGo/lblContent"));
		g.Do ("click Type2");
		g.Do ("click UIParentRnl.nextBtnDown");
		Assert.Equal ("请选择具体情绪词语", g.Label ("tipsGo/lblContent"));
		g.Do ("click Word2");
		g.Do ("click UIParentRnl.nextBtnDown");
		Assert.Equal ("例2", g.Label ("lblIndex"));
		CalmAnswers (g, 9);
		Assert.Contains ("Umeng EventEnd Game_5", g.screen);
		Assert.Equal ("90", g.Label ("lblScore"));
		Assert.Equal ("2@2", PlayLog ("gameid=5 questionid=1 answerid=(\\S+)"));
		g.Do ("click UIParentRnlResult.btnNextDown");
		Assert.Equal ("parentTrainingInfo", g.Scene);
	}

	[Fact]
	public void Game6ComposesReplyThenLearnsAndStartsGame7 ()
	{
		using Game g = Game6 ();
		g.Do ("click group1/x_1");
		g.Do ("click group2/x_1");
		g.Do ("click UIParentWxx.NextBtnDown");
		Assert.Equal ("请选择全部选项后，才能生成对话", g.Label ("tipsGo/lblContent"));
		g.Do ("click group3/x_1");
		g.Do ("click UIParentWxx.NextBtnDown");
		Assert.Equal ("parentGame_wxx_result", g.Scene);
		Assert.Contains ("Umeng EventEnd Game_6", g.screen);
		Assert.NotNull (Shell.FindObject ("rightResultGo"));
		Assert.Equal ("1@1@1", PlayLog ("gameid=6 questionid=2 answerid=(\\S+)"));
		Assert.Contains ("play sound ac", g.Do ("click UIParentWxxResult.playRightSoundDown"));
		g.Do ("click UIParentWxxResult.nextDown");
		Assert.Equal ("你愿意和我说一说吗？我会认真听。", g.Label ("Label_content_6"));
		Assert.Contains ("play sound", g.Do ("click Button_play_2"));
		g.Do ("click UIParentWxxLearn.nextDown");
		Assert.Equal ("parentGame_gsbl_easy", g.Scene);
	}

	[Fact]
	public void Game6RedoStartsWithNoChoices ()
	{
		using Game g = Game6 ();
		foreach (string group in new [] { "group1", "group2", "group3" })
			g.Do ("click " + group + "/x_2");
		g.Do ("click UIParentWxx.NextBtnDown");
		g.Do ("click UIParentHeader.menu_backDown");
		g.Do ("click UIParentGameItem#2.redoDown");
		g.Do ("click UIParentWxxIntro.NextBtnDown");
		g.Do ("click UIParentWxx.NextBtnDown");
		Assert.Equal ("请选择全部选项后，才能生成对话", g.Label ("tipsGo/lblContent"));
	}

	[Fact]
	public void Game4ListReviewShowsTheReviewedScene ()
	{
		using Game g = new Game ();
		g.Register ();
		g.Course (2);
		Game3 (g);
		Talk (g, 0, 0);
		g.Do ("click UIParentTxyResult.btnDetailDown");
		g.Do ("click UIParentResultDetailBtnGroupNew.RedoDown");
		g.Do ("click UIParentTxyListItem#2.startDown");
		Talk (g, 2, 1);
		g.Do ("click UIParentTxyResult.btnDetailDown");
		g.Do ("click UIParentResultDetailBtnGroupNew.RedoDown");
		g.Do ("click UIParentTxyListItem#1.reviewDown");
		g.Do ("click UIParentTxyResult.btnDetailDown");
		Assert.Equal ("上学让你觉得很辛苦，你很盼着放假呢。", g.Label ("lblChoises_0"));
		Assert.StartsWith ("你听出了孩子对上学的疲惫", g.Label ("lblExplain"));
	}
}
