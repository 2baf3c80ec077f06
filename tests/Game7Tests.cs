// Game 7 (挂上保鲁卡): the easy cases, the recorded answers through the voice service's stand-in, and
// the case list, reached from course 3 through the host's scenes against the server stand-in.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// Plays game 7 end to end through the Game helper's scripted shell. StartGame7 registers a new
/// user and posts results for games 5 and 6 straight to the test server. It then reopens the app
/// with the device folder kept and starts course 3's third game item. Each test sends click, press
/// and release commands, then checks the scene name, label texts and the screen text, which also
/// carries log lines for sound plays and voice uploads. Rows reads the row sprite names from that
/// screen text, so the list's state in each mode can be compared as an array.
/// </summary>
public class Game7Tests
{
	/// <summary>A new user who has played games 5 and 6 (their results posted as the client posts them), the app reopened, course 3 → game 7's start.</summary>
	static Game StartGame7 ()
	{
		Game g = new Game ();
		g.Register ();
		// The posts go over HTTP outside the shell, so no scene changes. Result blocks until each
		// post finishes, and EnsureSuccessStatusCode fails the test on a non-success reply. Game 7
		// is therefore never opened with a prerequisite result missing. userID is the one Register
		// just set.
		using (HttpClient http = new HttpClient ())
			foreach (var (game, choices) in new [] { ("5", "1:1"), ("6", "1@1@1") })
				http.PostAsync (Game.Server.BaseUrl + "gameResult/game" + game + "Result", new FormUrlEncodedContent (new Dictionary<string, string> {
					["userid"] = ParentUser.getInstance ().userID, ["choices"] = choices, ["serialid"] = "s" })).Result.EnsureSuccessStatusCode ();
		// fresh: false resets the statics but keeps the device folder, so the saved login
		// survives. Start then loads the first scene again, so the course list is read after the
		// posted results.
		g.Restart (fresh: false);
		g.Start ();
		g.Course (3);
		g.Do ("click UIParentGameItem#3.startDown");
		return g;
	}

	static string[] Rows (string screen)
	{
		// Each match captures the name in parentheses after listItemPrefab, giving one entry per
		// row in screen order.
		return Regex.Matches (screen, @"listItemPrefab \((\S+)\)").Select (m => m.Groups [1].Value).ToArray ();
	}

	[Fact]
	public void EasyModeShowsTheFirstCaseAndJudgesTheChoice ()
	{
		using Game g = StartGame7 ();
		Assert.Equal ("parentGame_gsbl_easy", g.Scene);
		Assert.Equal ("孩子吃早饭时不小心打翻了牛奶，洒了一桌子。你会怎么说？", g.Label ("lblTitle"));
		Assert.Equal ("没关系，我们一起拿抹布擦干净。", g.Label ("lblChoise2"));
		// Next before any choice only shows the tip; clicking tipsGo closes it so the choices can
		// be clicked.
		g.Do ("click UIParentGsblEasy.nextDown");
		Assert.Equal ("请先选择当前的选项", g.Label ("tipsGo/lblContent"));
		g.Do ("click tipsGo");
		g.Do ("click ChoiseItem1");
		// A second choice after a wrong one is still judged, so the result sprite switches from
		// wrong to right.
		Assert.Contains ("goResult/sptIsRight (选错对话框)", g.screen);
		g.Do ("click ChoiseItem2");
		Assert.Contains ("goResult/sptIsRight (选对对话框)", g.screen);
		Assert.Equal ("答对了！先帮孩子解决问题，孩子会学到出错后该怎么补救。", g.Label ("goResult/lblResult"));
		// The answer is read from the server's console log after the user id. This checks that
		// choice 2 was posted for scene 1, question 1, difficulty 1.
		Assert.Equal ("2", Game.Sms ("userid=" + ParentUser.getInstance ().userID, @"sceneid=1 questionid=1 difficulty=1 answerid=(\d)"));
		g.Do ("click UIParentGsblEasy.nextDown");
		Assert.Equal ("2", g.Label ("lblIndex"));
		Assert.StartsWith ("孩子明天要上台表演", g.Label ("lblTitle"));
		// Moving to the next case hides the result panel, so Label finds no object and returns
		// null.
		Assert.Null (g.Label ("goResult/lblResult"));
		g.Do ("click UIParentGsblEasy.backDown");
		Assert.Equal ("parentGame_gsbl_list", g.Scene);
	}

	[Fact]
	public void HardModeRecordsUploadsPlaysAndReRecords ()
	{
		using Game g = StartGame7 ();
		g.Do ("click UIParentGsblEasy.goOnDown");
		Assert.Equal ("parentGame_gsbl_hard", g.Scene);
		Assert.StartsWith ("孩子抱怨今天的作业太多", g.Label ("lblTitle"));
		// The record file's path is built from the data folder, the user id and case 4. Pressing
		// record must create it before release.
		string file = Application.persistentDataPath + "/" + ParentUser.getInstance ().userID + "_GAME7_USERRECORD_4.amr";
		g.Do ("press goContentNew/btnRecord");
		Assert.True (File.Exists (file));
		g.Do ("release goContentNew/btnRecord");
		// On release the file is uploaded and the screen log shows a file: address coming back;
		// the result panel then replaces the record button.
		Assert.Contains ("YunvaIM upload " + file + " -> file:", g.screen);
		Assert.NotNull (Shell.FindObject ("goContentResult"));
		Assert.Null (Shell.FindObject ("btnRecord"));
		Assert.Contains ("YunvaIM play file:", g.Do ("click UIParentGsblHard.PlayUserRecord"));
		Assert.Contains ("play sound rightAudioList_", g.Do ("click UIParentGsblHard.PlayRightRecord"));
		g.Do ("click UIParentGsblHard.ModefyDown");
		g.Do ("press goContentModify/btnModifyRecord");
		// A re-recording is not uploaded on release. The upload comes only on submit, and cancel
		// leaves the result panel in place.
		Assert.DoesNotContain ("YunvaIM upload", g.Do ("release goContentModify/btnModifyRecord"));
		Assert.Contains ("YunvaIM upload " + file, g.Do ("click UIParentGsblHard.ModifiySubmitDown"));
		Assert.NotNull (Shell.FindObject ("goContentResult"));
		g.Do ("click UIParentGsblHard.ModefyDown");
		g.Do ("click UIParentGsblHard.ModifyCancelDown");
		Assert.NotNull (Shell.FindObject ("goContentResult"));
		g.Do ("click UIParentGsblHard.MoreCaseDown");
		Assert.Equal ("parentGame_gsbl_list", g.Scene);
	}

	[Fact]
	public void ListSwitchesModesShowsStatesAndOpensACase ()
	{
		using Game g = StartGame7 ();
		g.Do ("click ChoiseItem2");
		g.Do ("click UIParentGsblEasy.backDown");
		// After case 1 is answered in easy mode, the first row's sprite differs from the next two.
		Assert.Equal (new [] { "场景列表-新手模式-蓝色", "场景列表-新手模式-青色", "场景列表-新手模式-青色" }, Rows (g.screen));
		g.Do ("click HardMode");
		Assert.Equal (new [] { "场景列表-进阶模式-紫色", "场景列表-进阶模式-灰色", "场景列表-进阶模式-灰色" }, Rows (g.screen));
		Assert.Equal ("作业太多", g.Label ("listItemPrefab/lblName"));
		// In hard mode gotoPlay on the second row stays in the list; in easy mode the same row
		// opens that case.
		g.Do ("click UIParentGsblListItem#2.gotoPlay");
		Assert.Equal ("parentGame_gsbl_list", g.Scene);
		g.Do ("click EasyMode");
		g.Do ("click UIParentGsblListItem#2.gotoPlay");
		Assert.Equal ("parentGame_gsbl_easy", g.Scene);
		Assert.StartsWith ("孩子明天要上台表演", g.Label ("lblTitle"));
	}
}
