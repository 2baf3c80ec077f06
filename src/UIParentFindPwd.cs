/*
 * Password recovery panel. findDown checks the trimmed phone number and sends the request through
 * NetTest. When the USERPWD_FIND event arrives, it shows a tip whose click returns to the login
 * panel. The listener is added in OnEnable and removed in OnDisable, alongside the page enter and
 * exit analytics calls.
 */
using UnityEngine;
using System;


public class UIParentFindPwd : MonoBehaviour
{
	public UIInput iptUserName;

	void OnEnable ()
	{
		UmengAnalysis.instance.pageEnter ("parentFindPwd");
		ParentEventManager.Instance.AddEvent (ParentConstData.EventNames.USERPWD_FIND,
		                                      new ParentEventManager.EventCallback (userPwdFindReturn));
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnDisable ()
	{
		UmengAnalysis.instance.pageExit ("parentFindPwd");
		ParentEventManager.Instance.RemoveEvent (ParentConstData.EventNames.USERPWD_FIND,
		                                         new ParentEventManager.EventCallback (userPwdFindReturn));
	}

	public void findDown ()
	{
		print (iptUserName.value);

		if (!CommonUtil.IsTelephone (iptUserName.value.Trim ())) {
			UIParentComfirm.instance.ShowTips ("请输入正确的手机号码");
			return;
		}

		NetTest.userPwdFind (iptUserName.value.Trim ());
	}

	public void returnDown ()
	{
		UIParentLoginManager.getInstance ().gotoLoginPanel ();
	}
	
	void userPwdFindReturn (string strEvent, string args)
	{
		UIParentComfirm.instance.ShowTips ("密码将会短信发送到您的手机，请查收", returnDown);
	}
}
