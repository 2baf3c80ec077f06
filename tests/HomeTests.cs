// Home page progress, the course list and a course's games, playing a course through, reviewing a
// finished game, and the home banners with the web page, through the host's scenes and the server
// stand-in.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Every test makes its own Game in a using declaration and registers a new user before it drives
/// the home scene, so each test starts from a new account.
/// </summary>
public class HomeTests
{
	/// <summary>Course 1 from the home page: game 1 answered yes nine times, game 2 six times, each result's "next"; returns game 1's result text.</summary>
	static string PlayCourseOne (Game g)
	{
		// The daily lesson button on the home page opens course 1's training info for a newly
		// registered user. btnGoDown then enters game 1, which is the scene the next assertion
		// checks.
		g.Do ("click UIParentMainNew.dayLessionDown");
		g.Do ("click UIParentTrainingInfo.btnGoDown");
		Assert.Equal ("parentGame_fmlx", g.Scene);
		// Nine yes answers finish game 1, because the assertion after the loop expects game 1's
		// result scene.
		for (int i = 0; i < 9; i++)
			g.Do ("click UIParentFmlx.yesBtnDown");
		Assert.Equal ("parentGame_fmlx_result", g.Scene);
		// The result text is read before the next button is pressed, so that
		// ReviewShowsTheStoredResult can compare it with what the review shows later.
		string result = g.Label ("UIParentFmlxResult/lblContent");
		g.Do ("click UIParentFmlxResult.btnNextDown");
		Assert.Equal ("parentGame_wtpgs_intro", g.Scene);
		g.Do ("click UIParentWtpgsIntro.NextBtnDown");
		// Game 2 needs six yes answers to reach its result scene.
		for (int i = 0; i < 6; i++)
			g.Do ("click UIParentWtpgs.answerBtnYesDown");
		Assert.Equal ("parentGame_wtpgs_result", g.Scene);
		g.Do ("click UIParentWtpgsResult.nextBtnDown");
		// After game 2's result, the flow returns to the course's training info. Callers then
		// inspect that screen's review, start and lock buttons.
		Assert.Equal ("parentTrainingInfo", g.Scene);
		return result;
	}

	[Fact]
	public void HomeShowsTheScheduleAndOpensItsScenes ()
	{
		using Game g = new Game ();
		g.Register ();
		// The test counts the YunvaIM init lines rather than only searching for one: registering
		// must initialise it exactly once.
		Assert.Equal (1, Game.Count (g.screen, "YunvaIM init"));
		Assert.Contains ("YunvaIM login", g.screen);
		Assert.Equal ("0%", g.Label ("trainingPercent/lblPercent"));
		Assert.Equal ("0%", g.Label ("testPercent/lblPercent"));
		Assert.Equal ("0%", g.Label ("taskPercent/lblPercent"));
		Assert.Equal ("偷懒大师", g.Label ("UIParentMainNew/lblTraining"));
		// Each home button opens its own scene. Pressing Back must then return to parentMain
		// without printing any further YunvaIM line.
		foreach (var (button, scene) in new [] { ("testDown", "parentTestList"), ("trainingDown", "parentTraining"), ("taskDown", "parentTask") }) {
			g.Do ("click UIParentMainNew." + button);
			Assert.Equal (scene, g.Scene);
			Assert.DoesNotContain ("YunvaIM", g.Do ("click UIParentHeader.BackBtnDown"));
			Assert.Equal ("parentMain", g.Scene);
		}
		g.Do ("click UIParentMainNew.dayLessionDown");
		Assert.Equal ("parentTrainingInfo", g.Scene);
		// The daily lesson of a new user opens a course whose first game item is named 父母类型.
		Assert.Equal ("父母类型", g.Label ("gameItemPrefab/lblName"));
	}

	[Fact]
	public void CourseListOpensACourseWithItsGames ()
	{
		using Game g = new Game ();
		g.Register ();
		// Do returns the screen text after the command, so the course list is checked without a
		// separate show.
		string screen = g.Do ("click UIParentMainNew.trainingDown");
		for (int i = 1; i <= 4; i++)
			Assert.Contains ("listItemPrefab/ItemBg (课程-" + i + ")", screen);
		// There are four courses in the list, and each has its own start icon.
		Assert.Equal (4, Game.Count (screen, "ItemBtnGo (开始课程图标)"));
		// #3 picks the third UIParentTrainingItem. Course 3 lists three games: one can be started
		// and two are locked.
		screen = g.Do ("click UIParentTrainingItem#3.gotoTrain");
		Assert.Equal ("parentTrainingInfo", g.Scene);
		Assert.Contains ("spriteTrainingText (课程文字-3)", screen);
		Assert.Contains ("gameItemPrefab/lblIndex: 3", screen);
		Assert.Contains ("gameItemPrefab/lblName: 你对孩子的忍耐力有几分", screen);
		Assert.Contains ("gameItemPrefab/lblDes: 站在孩子的角度，选出更好的回应方式", screen);
		Assert.Equal (1, Game.Count (screen, "btnStart [button]"));
		Assert.Equal (2, Game.Count (screen, "btnLock [button]"));
	}

	[Fact]
	public void PlayingCourseOneFinishesItsGames ()
	{
		using Game g = new Game ();
		g.Register ();
		PlayCourseOne (g);
		// With both games of course 1 finished, the screen shows two review buttons and no start
		// or lock buttons.
		Assert.Equal (2, Game.Count (g.screen, "btnReview [button]"));
		Assert.DoesNotContain ("btnStart", g.screen);
		Assert.DoesNotContain ("btnLock", g.screen);
		g.Do ("click UIParentHeader.menu_mainDown");
		// One of the four listed courses done gives 25%. The training label no longer shows 偷懒大师,
		// the title it had before any play.
		Assert.Equal ("25%", g.Label ("trainingPercent/lblPercent"));
		Assert.Equal ("叫醒耳朵", g.Label ("UIParentMainNew/lblTraining"));
	}

	[Fact]
	public void ReviewShowsTheStoredResult ()
	{
		using Game g = new Game ();
		g.Register ();
		string result = PlayCourseOne (g);
		// With baseUrl aimed at a port where nothing serves, the review request fails. The app
		// stays on training info and shows the failure tip, which shows that the review fetches
		// the stored result from the server.
		ParentHttpTools.baseUrl = "http://127.0.0.1:9/";
		g.Do ("click UIParentGameItem#1.reveiewDown");
		Assert.Equal ("parentTrainingInfo", g.Scene);
		Assert.Equal ("接口调用失败", g.Label ("tipsGo/lblContent"));
		// Setting baseUrl back to Game.Server's address lets the same review click succeed and
		// show the text that was saved after the first play.
		ParentHttpTools.baseUrl = Game.Server.BaseUrl;
		g.Do ("click UIParentGameItem#1.reveiewDown");
		Assert.Equal ("parentGame_fmlx_result", g.Scene);
		Assert.Equal (result, g.Label ("UIParentFmlxResult/lblContent"));
	}

	[Fact]
	public void BannersScrollSwipeAndOpenTheirPages ()
	{
		using Game g = new Game ();
		g.Register ();
		// There are two banners, and each has its own grey page dot.
		Assert.Equal (2, Game.Count (g.screen, "UIParentBanner/itemPrefab <"));
		Assert.Equal (2, Game.Count (g.screen, "dotHuiPrefab (翻页圆点-灰色)"));
		// The white dot marks the current banner. Its x position is -20 on the first of the two
		// banners and 20 on the second.
		float Dot () => Shell.FindObject ("dotBaiPrefab").transform.localPosition.x;
		Assert.Equal (-20, Dot ());
		// After four seconds without input, the banners advance by themselves to the second one.
		g.Do ("wait 4");
		Assert.Equal (20, Dot ());
		// Dragging by +50 moves back to the first banner, and dragging by -50 moves forward to the
		// second.
		g.Do ("drag itemPrefab 50");
		Assert.Equal (-20, Dot ());
		g.Do ("drag itemPrefab -50");
		Assert.Equal (20, Dot ());
		// The second banner opens the web view and loads the server's page with the user's token
		// in the query. The first banner opens the course list instead.
		string screen = g.Do ("click itemPrefab#2");
		Assert.Equal ("parentWebView", g.Scene);
		Assert.Contains ("Banner_2", screen);
		Assert.Contains ("UniWebView load " + Game.Server.BaseUrl + "page?token=" + ParentUser.getInstance ().Token, screen);
		g.Do ("click UIParentHeader.BackBtnDown");
		Assert.Equal ("parentMain", g.Scene);
		g.Do ("click itemPrefab#1");
		Assert.Equal ("parentTraining", g.Scene);
		g.Do ("click UIParentHeader.BackBtnDown");
		Assert.Equal ("parentMain", g.Scene);
	}
}
