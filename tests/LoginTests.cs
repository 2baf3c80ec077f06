// Start-up, login, visitor login, register, find password, logout, back and menus, through the
// login scene of the host's scene table against the server stand-in.
using UnityEngine;
using Xunit;

/// <summary>
/// new Game() starts the app on the login scene. Tests that need another server address pass start:
/// false, set ParentHttpTools.baseUrl and only then call Start.
/// </summary>
public class LoginTests
{
	/// <summary>
	/// This is the user-name input's path. It appears in the screen output only while the login
	/// form is shown, so tests use it to tell the form apart from an automatic login.
	/// </summary>
	const string Form = "UIParentLogin/iptUserName";

	/// <summary>The app closed and opened again on the same device, the stand-in offering that update.</summary>
	static string Reopen (Game g, int update)
	{
		// fresh: false keeps the device's saved data, including the token, so Start goes through
		// start-up with a saved login. The update type has to be set before Start because the
		// update tip appears during start-up.
		g.Restart (fresh: false);
		Game.Server.UpdateType = update;
		g.Start ();
		return g.Do ("show");
	}

	/// <summary>A user registered on another device: this one shows the login form.</summary>
	static string Registered (Game g)
	{
		// Registers first, then restarts with fresh: true so that the saved data is gone. The next
		// Start therefore shows the login form, and the caller logs in with the returned number.
		string tel = g.Register ();
		g.Restart (fresh: true);
		g.Start ();
		return tel;
	}

	static string Tip (Game g, string command)
	{
		g.Do (command);
		return g.Label ("tipsGo/lblContent");
	}

	static string Login (Game g, string tel, string pwd)
	{
		// Fills in both inputs and returns the tip that appears afterwards. That tip is either the
		// form's own check or the server's reply.
		g.Do ("type UIParentLogin/iptUserName " + tel);
		g.Do ("type UIParentLogin/iptUserPwd " + pwd);
		return Tip (g, "click UIParentLogin.loginDown");
	}

	[Fact]
	public void EmptyPhoneShowsTheTip ()
	{
		using Game g = new Game ();
		g.Do ("click UIParentLogin.loginDown");
		Assert.Equal ("请输入正确的手机号码", g.Label ("tipsGo/lblContent"));
	}

	[Fact]
	public void StartUpOffersTheUpdateThenLogsInWithTheSavedToken ()
	{
		using Game g = new Game ();
		Assert.Contains (Form, g.screen);
		g.Register ();
		// With update type 2, the only button is OK, which opens the download page, and the app
		// stays on parentLogin. Type 1 merely suggests the update, and Cancel goes on to
		// parentMain with the saved token. Type 0 goes straight to parentMain.
		Reopen (g, 2);
		Assert.Equal ("客户端有新版本，请升级安装", g.Label ("tipsWithBtnGo/lblContent"));
		Assert.Contains ("OpenURL " + Game.Server.BaseUrl + "download", g.Do ("click tipsWithBtnGo/btnOK"));
		Assert.Equal ("parentLogin", g.Scene);
		Reopen (g, 1);
		Assert.Equal ("客户端有新版本，建议升级", g.Label ("comfirmGo/lblContent"));
		g.Do ("click comfirmGo/btnCancel");
		Assert.Equal ("parentMain", g.Scene);
		Reopen (g, 0);
		Assert.Equal ("parentMain", g.Scene);
	}

	[Fact]
	public void SavedTokenTheServerNoLongerKnowsLeavesTheLoginForm ()
	{
		using Game g = new Game ();
		string tel = g.Register ();
		// The saved token is replaced with one the server does not know. Start-up must then drop
		// the loading overlay, show the expired-login tip and leave the form working for a normal
		// login.
		PlayerPrefs.SetString ("USER_TOKEN", "tok-expired");
		Assert.DoesNotContain ("loadingGo", Reopen (g, 0));
		Assert.Equal ("登录已过期，请重新登录", g.Label ("tipsGo/lblContent"));
		Login (g, tel, "abc12345");
		Assert.Equal ("parentMain", g.Scene);
	}

	[Fact]
	public void SavedTokenLogsInToTheSameAccountOnAServerRestartedOnItsDataFile ()
	{
		using Game g = new Game (start: false);
		// The server keeps its data in a file under persistentDataPath. A second server started on
		// the same file must still accept the saved token and know the user's game-1 play.
		string data = System.IO.Path.Combine (Application.persistentDataPath, "server.json");
		var first = Game.StartServer (data);
		ParentHttpTools.baseUrl = first.BaseUrl;
		g.Start ();
		g.Register ();
		string user = ParentUser.getInstance ().userID;
		g.Do ("click UIParentMainNew.dayLessionDown");
		g.Do ("click UIParentTrainingInfo.btnGoDown");
		for (int i = 0; i < 9; i++)
			g.Do ("click UIParentFmlx.yesBtnDown");
		Assert.Equal ("parentGame_fmlx_result", g.Scene);
		first.Stop ();
		var second = Game.StartServer (data);
		g.Restart (fresh: false);
		ParentHttpTools.baseUrl = second.BaseUrl;
		g.Start ();
		Assert.Equal ("parentMain", g.Scene);
		Assert.Equal (user, ParentUser.getInstance ().userID);
		// Course returns the course screen. A single review button shows that the nine game-1
		// answers survived the server restart.
		Assert.Equal (1, Game.Count (g.Course (1), "btnReview [button]"));
		second.Stop ();
	}

	[Fact]
	public void RegisteredUserLogsInAndAWrongPasswordShowsTheServersMessage ()
	{
		using Game g = new Game ();
		string tel = Registered (g);
		// abc is too short for the password rule, so the tip repeats that rule. With the network
		// off, even the right password is refused. A wrong password of valid form returns the
		// server's own message.
		Assert.Equal ("密码长度需要大于6位，且小于12位，字母和数字", Login (g, tel, "abc"));
		g.Do ("network off");
		Assert.Equal ("手机没有联网，请设置.", Login (g, tel, "abc12345"));
		g.Do ("network on");
		Assert.Equal ("账号或者密码错误", Login (g, tel, "abc99999"));
		Login (g, tel, "abc12345");
		Assert.Equal ("parentMain", g.Scene);
	}

	[Fact]
	public void VisitorLogsInWithoutSavingAToken ()
	{
		using Game g = new Game ();
		// Visitor login reaches parentMain but saves no token, so reopening the app shows the
		// login form again.
		g.Do ("click UIParentLogin.vistorDown");
		Assert.Equal ("parentMain", g.Scene);
		Assert.Contains (Form, Reopen (g, 0));
	}

	[Fact]
	public void RegisterPanelSendsTheCodeGoesBackAndRegisters ()
	{
		using Game g = new Game ();
		// The number is new and not yet registered. The test requests a code, checks the tip,
		// returns to the form, and then Register completes with that same number.
		string tel = Game.NewPhone ();
		g.Do ("click UIParentLogin.registerDown");
		g.Do ("type UIParentRegister/iptUserName " + tel);
		Assert.Equal ("验证码马上发送到您手机，请查收", Tip (g, "click UIParentRegister.checkCodeDown"));
		Assert.Contains (Form, g.Do ("click UIParentRegister.returnDown"));
		g.Register (tel);
	}

	[Fact]
	public void FindPasswordSendsItBySmsAndGoesBack ()
	{
		using Game g = new Game ();
		string tel = Registered (g);
		g.Do ("click UIParentLogin.forgetPwdDown");
		g.Do ("type UIParentFindPwd/iptUserName " + tel);
		Assert.Equal ("密码将会短信发送到您的手机，请查收", Tip (g, "click UIParentFindPwd.findDown"));
		// Game.Sms reads the message sent to that phone and returns the pattern's first group.
		// abc12345 is the password the other tests use to log in after Register.
		Assert.Equal ("abc12345", Game.Sms (tel, @"password (\S+)"));
		Assert.Contains (Form, g.Do ("click UIParentFindPwd.returnDown"));
	}

	[Fact]
	public void LogoutForgetsTheToken ()
	{
		using Game g = new Game ();
		g.Register ();
		g.Do ("click UIParentHeader.UserCenterBtnDown");
		// Exit in the user centre goes back to parentLogin and drops the saved token, so reopening
		// shows the form.
		g.Do ("click infoContent/BtnExit");
		Assert.Equal ("parentLogin", g.Scene);
		Assert.Contains (Form, Reopen (g, 0));
	}

	[Fact]
	public void BackAndMenusFollowTheHistoryAndEscapeQuits ()
	{
		using Game g = new Game ();
		// Escape on the login scene asks whether to quit, and Cancel keeps the app running.
		g.Do ("key Escape");
		Assert.Equal ("您想退出?", g.Label ("comfirmGo/lblContent"));
		g.Do ("click comfirmGo/btnCancel");
		g.Register ();
		g.Do ("click UIParentHeader.MenuBtnDown");
		// The header buttons open these scenes: TaskListDown opens parentUserCenter, TestListDown
		// opens parentProblems, SceneListDown opens parentTalkList and UserCenterBtnDown opens
		// parentUserInfo.
		Assert.Contains ("== parentUserCenter", g.Do ("click UIParentHeader.TaskListDown"));
		// Back and Escape each undo one step of scene history. From parentUserInfo, Back gives
		// parentTalkList, Escape then gives parentProblems, and Back after that gives parentMain.
		Assert.Contains ("== parentMain", g.Do ("click UIParentHeader.BackBtnDown"));
		Assert.Contains ("== parentProblems", g.Do ("click UIParentHeader.TestListDown"));
		g.Do ("click UIParentHeader.SceneListDown");
		Assert.Contains ("== parentUserInfo", g.Do ("click UIParentHeader.UserCenterBtnDown"));
		Assert.Contains ("== parentTalkList", g.Do ("click UIParentHeader.BackBtnDown"));
		Assert.Contains ("== parentProblems", g.Do ("key Escape"));
		Assert.Contains ("== parentMain", g.Do ("click UIParentHeader.BackBtnDown"));
		g.Do ("click UIParentHeader.MenuBtnDown");
		// About only shows a tip. Escape on parentMain then asks to quit, and OK must both log
		// Application.Quit and set Engine.quitRequested.
		Assert.Equal ("此模块暂未开通", Tip (g, "click UIParentHeader.AboutDown"));
		g.Do ("key Escape");
		Assert.Contains ("Application.Quit", g.Do ("click comfirmGo/btnOK"));
		Assert.True (Engine.quitRequested);
	}

	[Fact]
	public void EscapeHeldOverFramesGoesBackOnce ()
	{
		using Game g = new Game ();
		g.Register ();
		g.Do ("click UIParentHeader.TestListDown");
		g.Do ("click UIParentHeader.SceneListDown");
		for (int i = 0; i < 3; i++) {
			// Escape is held across three frames. It must count as one press, so from
			// parentTalkList the app goes back only to parentProblems.
			Input.held.Add (KeyCode.Escape);
			Engine.Step (Shell.FrameTime);
		}
		Assert.Contains ("== parentProblems", g.Do ("show"));
	}

	[Fact]
	public void UnreachableServerShowsTheFailureTip ()
	{
		using Game g = new Game (start: false);
		// Nothing serves at this address, so the start-up request fails. The app shows the failure
		// tip on the login scene. Visitor login then fails the same way and must not leave the
		// loading overlay on screen.
		ParentHttpTools.baseUrl = "http://127.0.0.1:9/";
		g.Start ();
		Assert.Equal ("接口调用失败", g.Label ("tipsGo/lblContent"));
		Assert.Equal ("parentLogin", g.Scene);
		g.Do ("click tipsGo");
		Assert.Equal ("接口调用失败", Tip (g, "click UIParentLogin.vistorDown"));
		Assert.DoesNotContain ("loadingGo", g.screen);
	}
}
