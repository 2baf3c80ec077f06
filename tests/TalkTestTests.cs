// Scenario talks, today's self-tests and problem categories, through the host's scenes against the
// server stand-in; and the two faults mended on the way (talk log without a course, a category's
// test from a fresh start).
using Xunit;

/// <summary>
/// Every test gets its Game from a helper or a using declaration, and registers before it drives
/// the scenes.
/// </summary>
public class TalkTestTests
{
	/// <summary>Registers and opens the first talk from the header's scene list, its root lines played.</summary>
	static Game Talk ()
	{
		// The helpers return the Game without disposing it. Each caller owns it through its own
		// using declaration.
		Game g = new Game ();
		g.Register ();
		g.Do ("click UIParentHeader.SceneListDown");
		Assert.Contains ("到了睡觉时间孩子还不肯睡", g.screen);
		g.Do ("click UIParentTalkListItem.gotoTalk");
		// wait 10 lets the talk's opening lines play before the caller reads the screen.
		g.Do ("wait 10");
		return g;
	}

	/// <summary>Registers and opens the problem categories from the header menu.</summary>
	static Game Problems ()
	{
		Game g = new Game ();
		g.Register ();
		g.Do ("click UIParentHeader.TestListDown");
		Assert.Equal ("parentProblems", g.Scene);
		return g;
	}

	/// <summary>
	/// Taps the first answer item the given number of times. In the tests below, each tap moves on
	/// to the next question.
	/// </summary>
	static void Answer (Game g, int times)
	{
		for (int i = 0; i < times; i++)
			g.Do ("click AnswerItemPrefab");
	}

	[Fact]
	public void TalkPlaysChosenAnswersToItsComments ()
	{
		using Game g = Talk ();
		Assert.Equal ("逛超市时孩子非要买玩具，可我们不想买，该怎么办？", g.Label ("lblTalkTitle"));
		Assert.Contains ("childTalkItemPrefab/lblContent: 妈妈你看，这个变形机器人好酷啊！", g.screen);
		// One star fills with each step of the talk: star 0 at the start, star 1 after the first
		// answer, star 2 after the second.
		Assert.Contains ("starSprites_0 (星-满)", g.screen);
		Assert.Equal ("这个玩具真酷，难怪你这么喜欢。", g.Label ("answerTalkLblList_1"));
		g.Do ("click answerTalkBtnList_1");
		g.Do ("wait 10");
		Assert.Contains ("parentTalkItemPrefab/lblContent: 这个玩具确实很酷，难怪你这么喜欢。", g.screen);
		Assert.Contains ("starSprites_1 (星-满)", g.screen);
		g.Do ("click answerTalkBtnList_1");
		g.Do ("wait 15");
		Assert.Contains ("好，我要开始攒钱了！", g.screen);
		Assert.Contains ("starSprites_2 (星-满)", g.screen);
		g.Do ("click UIParentTalk.resultDown");
		Assert.Equal ("parentTalkResult", g.Scene);
		// The comment lines of the result are joined with CRLF.
		Assert.StartsWith ("‧先认同孩子的喜欢，孩子感到被理解，情绪就不容易失控。\r\n‧让孩子用自己的零花钱，能培养他的计划能力和责任感。", g.Label ("lblContent"));
		g.Do ("click UIParentTalkResult.readClick");
		Assert.Equal ("parentTalkList", g.Scene);
	}

	[Fact]
	public void EmptyThirdAnswerCannotBeTappedAndTheTalkGoesOn ()
	{
		using Game g = Talk ();
		g.Do ("click answerTalkBtnList_1");
		g.Do ("wait 10");
		// At this point the third answer slot is empty, so tapping it is refused. Choosing answer
		// 1 still carries the talk on to its result.
		Assert.Equal ("", g.Label ("answerTalkLblList_2"));
		Assert.Contains ("cannot be tapped now", g.Do ("click answerTalkBtnList_2"));
		g.Do ("click answerTalkBtnList_1");
		g.Do ("wait 15");
		g.Do ("click UIParentTalk.resultDown");
		Assert.Equal ("parentTalkResult", g.Scene);
	}

	[Fact]
	public void TodayTestScoresGivesAdviceAndIsMarkedDone ()
	{
		using Game g = new Game ();
		g.Register ();
		g.Do ("click UIParentMainNew.testDown");
		Assert.Equal ("看看孩子的日常行为习惯是否良好，了解哪些行为问题需要...", g.Label ("listItemPrefab/lblDes"));
		Assert.DoesNotContain ("sptFinish", g.screen);
		g.Do ("click listItemPrefab");
		Assert.Equal ("儿童行为问题", g.Label ("UIParentTestIntro/lblName"));
		g.Do ("click UIParentTestIntro.StartDown");
		// The test has four items. The progress label names the item now being answered, and after
		// one answer the slider reads 0.25.
		Assert.Equal ("1/4", g.Label ("lblProcessAll"));
		Answer (g, 1);
		Assert.Equal ("2/4", g.Label ("lblProcessAll"));
		Assert.Contains ("siliderProcess [slider]: 0.25", g.screen);
		// Pre returns to the first item. Two answers followed by redo reset the progress to item
		// 1, and four answers then reach the result.
		g.Do ("click UIParentTest.preDown");
		Assert.Equal ("孩子能自己按时起床、洗漱吗？", g.Label ("lblContent"));
		Answer (g, 2);
		g.Do ("click UIParentTest.redoDown");
		Assert.Equal ("1", g.Label ("lblProcess"));
		Answer (g, 4);
		Assert.Equal ("parentTestResult", g.Scene);
		// In these tests each tap on the first answer item scores 2: four taps give 8, the full
		// score, and the three-item category test gives 6.
		Assert.Equal ("得    分：         8", g.Label ("lblScore"));
		Assert.Contains ("你的得分为8分（满分8分）", g.Label ("lblResult"));
		// adviceMode switches the result to its advice view, which has no score label.
		g.Do ("click adviceMode");
		Assert.Null (g.Label ("lblScore"));
		Assert.Equal ("建议\r\n每天和孩子一起定一件小事，做到了就及时表扬。", g.Label ("lblAdvice"));
		g.Do ("click UIParentTestResult.finishDown");
		Assert.Equal ("parentTestList", g.Scene);
		// Finishing the test marks it as done in today's test list.
		Assert.Contains ("listItemPrefab/sptFinish (已完成)", g.screen);
	}

	[Fact]
	public void CategoryShowsQuotesAndRunsItsTest ()
	{
		using Game g = Problems ();
		Assert.Contains ("ProblemItemPrefab/uiSprite (亲子沟通问题)", g.screen);
		// The quote label changes over time: after 12 seconds it shows a different quote.
		string quote = g.Label ("flowText/label");
		g.Do ("wait 12");
		Assert.NotEqual (quote, g.Label ("flowText/label"));
		// #7 opens the seventh category. Its test runs three items, and its result offers no
		// advice mode.
		g.Do ("click ProblemItemPrefab#7");
		Assert.Equal ("了解孩子面对挫折和批评时的反应，发现孩子性格中需要引导的地方。", g.Label ("UIParentTestIntro/lblDes"));
		g.Do ("click UIParentTestIntro.StartDown");
		Assert.Equal ("输了比赛后孩子能很快调整好情绪吗？", g.Label ("lblContent"));
		Answer (g, 3);
		Assert.Equal ("得    分：         6", g.Label ("lblScore"));
		Assert.DoesNotContain ("adviceMode", g.screen);
	}

	[Fact]
	public void CategoriesAreDrawnOnceWhenTheReplyRedrawsThem ()
	{
		using Game g = Problems ();
		g.Do ("click UIParentHeader.SceneListDown");
		// Coming back to the problems scene redraws the categories. There are still exactly 7,
		// both when the server replies and when the request fails with the tip.
		Assert.Equal (7, Game.Count (g.Do ("click UIParentHeader.TestListDown"), "ProblemItemPrefab/uiSprite"));
		g.Do ("click UIParentHeader.SceneListDown");
		ParentHttpTools.baseUrl = "http://127.0.0.1:9/";
		Assert.Equal (7, Game.Count (g.Do ("click UIParentHeader.TestListDown"), "ProblemItemPrefab/uiSprite"));
		Assert.Equal ("接口调用失败", g.Label ("tipsGo/lblContent"));
	}

	[Fact]
	public void TalkFromTheHeaderBeforeAnyCourseLogsItsPlay ()
	{
		using Game g = Talk ();
		Assert.Contains ("childTalkItemPrefab/lblContent: 妈妈，买嘛买嘛！", g.screen);
		// The first answer of a talk opened from the header, before any course, is logged for this
		// user with gameid 8.
		Assert.Equal ("8", Game.Sms ("log userid=" + ParentUser.getInstance ().userID + " ", @"gameid=(\d+) sceneid=1 questionid=1 answerid=1 "));
	}

	[Fact]
	public void CategoryRightAfterLoginOpensItsTest ()
	{
		using Game g = Problems ();
		// Right after login, the second category opens its test intro.
		g.Do ("click ProblemItemPrefab#2");
		Assert.Equal ("儿童性格培养", g.Label ("UIParentTestIntro/lblName"));
	}
}
