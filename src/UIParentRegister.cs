/*
 * Registration panel. checkCodeDown validates the phone number and asks NetTest to send an SMS
 * code. registerDown validates phone, password and code before calling NetTest.userRegist. The
 * USERSMSSEND event shows a notice. USERINFO_GET saves the typed name and password on ParentUser
 * and moves on to the start info or main scene. Listeners are added in OnEnable and removed in
 * OnDisable.
 */
using UnityEngine;
using System;

public class UIParentRegister : MonoBehaviour
{

	public UIInput iptUserName;
	public UIInput iptUserPwd;
	public UIInput iptUserCheckCode;

	string userNameInput;
	string userPwdInput;

	void Start ()
	{
	
	}

	void Update ()
	{
	
	}

	void OnEnable ()
	{
		Debug.Log ("regist OnEnable");
		UmengAnalysis.instance.pageEnter ("parentRegister");
		ParentEventManager.Instance.AddEvent (ParentConstData.EventNames.USERINFO_GET,
		                                      new ParentEventManager.EventCallback (userInfoReturn));
		ParentEventManager.Instance.AddEvent (ParentConstData.EventNames.USERSMSSEND,
		                                      new ParentEventManager.EventCallback (userSmsReturn));
	}
	
	void OnDisable ()
	{
		Debug.Log ("regist OnDisable");
		UmengAnalysis.instance.pageExit ("parentRegister");
		ParentEventManager.Instance.RemoveEvent (ParentConstData.EventNames.USERINFO_GET,
		                                         new ParentEventManager.EventCallback (userInfoReturn));
		ParentEventManager.Instance.RemoveEvent (ParentConstData.EventNames.USERSMSSEND,
		                                         new ParentEventManager.EventCallback (userSmsReturn));

	}

	public void registerDown ()
	{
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
		// Only an empty code is rejected here.
		if (iptUserCheckCode.value.Length <= 0) {
			UIParentComfirm.instance.ShowTips ("请输入验证码");
			return;
		}

		// The fields are read again instead of reusing userNameInput and userPwdInput; the values
		// match because the name is trimmed the same way.
		NetTest.userRegist (iptUserName.value.Trim (), iptUserPwd.value, iptUserCheckCode.value);
	}

	public void returnDown ()
	{
		UIParentLoginManager.getInstance ().gotoLoginPanel ();
	}

	//发送验证码
	public void checkCodeDown ()
	{
		userNameInput = iptUserName.value.Trim ();
		
		if (!CommonUtil.IsTelephone (userNameInput)) {
			UIParentComfirm.instance.ShowTips ("请输入正确的手机号码");
			return;
		}

		NetTest.userSmsSend (userNameInput);
	}

	void userInfoReturn (string strEvent, string args)
	{
		// These are the values captured by the most recent registerDown or checkCodeDown call.
		ParentUser.getInstance ().Name = userNameInput;
		ParentUser.getInstance ().Pwd = userPwdInput;

		// This uses the same routing as the login panel: a guide value of 0 leads to start info.
		if (ParentUser.getInstance ().guide == 0) {
			ParentScenesManager.getInstance ().gotoScene (ParentScenesManager.Scene_StartInfo);
		} else {
			ParentScenesManager.getInstance ().gotoScene (ParentScenesManager.Scene_Main);
		}
	}

	void userSmsReturn (string strEvent, string args)
	{
		UIParentComfirm.instance.ShowTips ("验证码马上发送到您手机，请查收");
	}

}
