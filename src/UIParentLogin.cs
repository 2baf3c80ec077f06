/*
 * Login panel. Start calls NetTest.update, and the CLIENT_UPDATE event then decides whether to
 * offer an update or try a token login. loginDown, registerDown and vistorDown all require a
 * network connection first. loginDown also checks the phone number and password, then calls
 * NetTest.userLogin, or goes straight to the user center when ParentAppConfig.bAlone is set. The
 * USERLOGIN event saves the typed name and password on ParentUser, and USERINFO_GET picks the next
 * scene.
 */
using UnityEngine;
using System;


public class UIParentLogin : MonoBehaviour
{
	public UIInput iptUserName;
	public UIInput iptUserPwd;

	string userNameInput;
	public string userPwdInput;

	void Start ()
	{
		print ("OnStart...");
		NetTest.update ();
	}

	void OnEnable ()
	{
		print ("OnEnable...");
		UmengAnalysis.instance.pageEnter ("parentLogin");
		ParentEventManager.Instance.AddEvent (ParentConstData.EventNames.USERINFO_GET,
		                                      new ParentEventManager.EventCallback (userInfoReturn));
		ParentEventManager.Instance.AddEvent (ParentConstData.EventNames.USERLOGIN,
		                                      new ParentEventManager.EventCallback (userLoginReturn));
		ParentEventManager.Instance.AddEvent (ParentConstData.EventNames.CLIENT_UPDATE,
		                                      new ParentEventManager.EventCallback (clientUpdateReturn));
	}

	void Update ()
	{
	}

	void OnDisable ()
	{
		Debug.Log ("OnDisable");
		UmengAnalysis.instance.pageExit ("parentLogin");
		ParentEventManager.Instance.RemoveEvent (ParentConstData.EventNames.USERINFO_GET,
		                                         new ParentEventManager.EventCallback (userInfoReturn));
		ParentEventManager.Instance.RemoveEvent (ParentConstData.EventNames.USERLOGIN,
		                                         new ParentEventManager.EventCallback (userLoginReturn));
		ParentEventManager.Instance.RemoveEvent (ParentConstData.EventNames.CLIENT_UPDATE,
		                                         new ParentEventManager.EventCallback (clientUpdateReturn));
	}

	void OnDestroy ()
	{
		Debug.Log ("OnDestroy");
	}

	public void loginDown ()
	{
		if (!CommonUtil.internetEnabled ()) {
			UIParentComfirm.instance.ShowTips ("手机没有联网，请设置.");
			return;
		}

		print (iptUserName.value);

		// The name is trimmed, but the password is kept exactly as typed, spaces included.
		userNameInput = iptUserName.value.Trim ();
		userPwdInput = iptUserPwd.value;

		if (!CommonUtil.IsTelephone (userNameInput)) {
			UIParentComfirm.instance.ShowTips ("请输入正确的手机号码");
			return;
		}
		if (!CommonUtil.IsPwdRight (userPwdInput)) {
			UIParentComfirm.instance.ShowTips ("密码长度需要大于6位，且小于12位，字母和数字");
			return;

		}
		// The login scene is removed from the back stack before leaving it, whichever branch
		// follows.
		ParentScenesManager.getInstance ().popTopScene (ParentScenesManager.Scene_Login);
		if (ParentAppConfig.bAlone) {
			ParentScenesManager.getInstance ().gotoScene (ParentScenesManager.Scene_UserCenter);
		} else {
			NetTest.userLogin (userNameInput, userPwdInput);
		}
	}

	public void registerDown ()
	{
		if (!CommonUtil.internetEnabled ()) {
			UIParentComfirm.instance.ShowTips ("手机没有联网，请设置.");
			return;
		}
		UIParentLoginManager.getInstance ().gotoRegisterPanel ();
	}

	//游客登录
	public void vistorDown ()
	{
		if (!CommonUtil.internetEnabled ()) {
			UIParentComfirm.instance.ShowTips ("手机没有联网，请设置.");
			return;
		}
		NetTest.userAutoLogin ();
	}
	
	public void forgetPwdDown ()
	{
		UIParentLoginManager.getInstance ().gotoFindPwdPanel ();
	}

	void userInfoReturn (string strEvent, string args)
	{
		// A guide value of 0 sends the user to the start info scene; any other value goes to main.
		if (ParentUser.getInstance ().guide == 0) {
			ParentScenesManager.getInstance ().gotoScene (ParentScenesManager.Scene_StartInfo);
		} else {
			ParentScenesManager.getInstance ().gotoScene (ParentScenesManager.Scene_Main);
		}
	}

	void userLoginReturn (string strEvent, string args)
	{
		// This saves the values loginDown captured, not the current field contents.
		ParentUser.getInstance ().Name = userNameInput;
		ParentUser.getInstance ().Pwd = userPwdInput;
	}


	public void openUpdateURL ()
	{
		Application.OpenURL (ParentApp.getInstance ().updateUrl);
	}

	public void cancelUpdate ()
	{
		tokenLogin ();
	}

	/// <summary>
	/// Token login is tried only when a local token is stored.
	/// </summary>
	static void tokenLogin ()
	{
		if (ParentUser.getInstance ().LocalToken != null) {
			NetTest.userTokenLogin ();
		}
	}
	
	void clientUpdateReturn (string strEvent, string args)
	{
		// updateType 1 offers an update whose cancel falls back to token login. updateType 2 shows
		// a single OK that opens the update link and does not go on to login. Any other value goes
		// straight to token login.
		if (ParentApp.getInstance ().updateType == 1) {
			UIParentComfirm.instance.ShowComfirm ("客户端有新版本，建议升级", 
				openUpdateURL, cancelUpdate);
		} else if (ParentApp.getInstance ().updateType == 2) {
			UIParentComfirm.instance.ShowTipsBtn ("客户端有新版本，请升级安装", openUpdateURL);
		} else {
			tokenLogin ();
		}
	}
}
