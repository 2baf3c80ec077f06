/*
 * User info screen: shows avatar, nickname, age and sex from ParentUser and lets a logged-in user
 * change them. Start wires the click handlers and hides the avatar, nickname and password panels.
 * Each opener first checks login status, and if the user is not logged in it shows a prompt whose
 * button leads to login. Avatar and nickname changes update ParentUser, redraw, then send the new
 * value through NetTest.userInfoUpdate.
 */
using UnityEngine;

public class UIParentUserInfo : MonoBehaviour {

	public GameObject goUserProfilePanel ;
	public GameObject goNickNamePanel ;
	public GameObject goPwdPanel ;
	
	public UISprite sptUserProfile ;
	public UILabel lblNickName ;
	public UILabel lblAge ;
	public UILabel lblSex ;
	public UILabel lblPwd ;
	


	// Use this for initialization
	void Start () {
		refreshUI() ;
		
		UIEventListener.Get(sptUserProfile.gameObject).onClick = userProfileDown ;
		// Each panel's SptBg child closes that panel through exitPanel, which hides the clicked
		// object's parent.
		UIEventListener.Get(goUserProfilePanel.transform.Find("SptBg").gameObject).onClick = exitPanel ;

		for(int i=1;i<ParentHallData.ParentProfileName.Length;i++)
		{
			GameObject one = goUserProfilePanel.transform.Find ("userProfile"+i).gameObject;
			UIEventListener.Get(one).onClick = userProfileChangeDown;
		}
		goUserProfilePanel.SetActive (false);
		
		UIEventListener.Get(lblNickName.gameObject).onClick = userNickNameDown ;
		UIEventListener.Get(goNickNamePanel.transform.Find("SptBg").gameObject).onClick = exitPanel ;
		UIEventListener.Get(goNickNamePanel.transform.Find("BtnDown").gameObject).onClick = userNickNameChangeDown;
		goNickNamePanel.SetActive (false);
		
		UIEventListener.Get(lblAge.gameObject).onClick = userAgeDown ;
		UIEventListener.Get(lblSex.gameObject).onClick = userSexDown ;
		
		UIEventListener.Get(lblPwd.gameObject).onClick = userPwdDown ;
		UIEventListener.Get(goPwdPanel.transform.Find("SptBg").gameObject).onClick = exitPanel ;
		UIEventListener.Get(goPwdPanel.transform.Find("BtnDown").gameObject).onClick = userPwdChangeDown ;
		goPwdPanel.SetActive (false);
		
		// FindChild takes a path below this object, so the logout button must sit at
		// infoContent/BtnExit.
		UIEventListener.Get(transform.FindChild("infoContent/BtnExit").gameObject).onClick = exitLoginDown ;
		
		
		ParentEventManager.Instance.AddEvent (ParentConstData.EventNames.USERINFO_GET, new ParentEventManager.EventCallback (usertInfoReturn)) ;
		ParentEventManager.Instance.AddEvent (ParentConstData.EventNames.USERPWD_UPDATE, new ParentEventManager.EventCallback (userPwdUpdateReturn)) ;
	}

	void Update () {
	
	}
	
	void OnDestroy(){
		Debug.Log ("destroy");
		ParentEventManager.Instance.RemoveEvent (ParentConstData.EventNames.USERINFO_GET, new ParentEventManager.EventCallback (usertInfoReturn)) ;
		ParentEventManager.Instance.RemoveEvent (ParentConstData.EventNames.USERPWD_UPDATE, new ParentEventManager.EventCallback (userPwdUpdateReturn)) ;
	}

	public void refreshUI(){
		sptUserProfile.spriteName = ParentUser.getInstance().ProfileStr;
		lblNickName.text = UIUtil.LabelTextBold(ParentUser.getInstance().nickName) ;
		lblAge.text = UIUtil.LabelTextBold(ParentUser.getInstance().Age2Str) ;
		lblSex.text = UIUtil.LabelTextBold(ParentUser.getInstance().SexStr) ;
	}

    public void userProfileDown(GameObject go)
	{
		// Anything other than Login shows the prompt and returns without opening the panel;
		// userNickNameDown, userAgeDown, userSexDown, userPwdDown and exitLoginDown repeat this
		// gate.
		if(ParentUser.getInstance().loginStatus != ParentUser.LoginType.Login)
		{
			UIParentComfirm.instance.ShowTipsBtn("您尚未登录，请登录",gotoLogin);
			return;
		}
		goUserProfilePanel.SetActive (true);
	}

	public void userNickNameDown(GameObject go)
	{
		if(ParentUser.getInstance().loginStatus != ParentUser.LoginType.Login)
		{
			UIParentComfirm.instance.ShowTipsBtn("您尚未登录，请登录",gotoLogin);
			return;
		}
		goNickNamePanel.SetActive (true);
	}

	public void userAgeDown(GameObject go)
	{
		if(ParentUser.getInstance().loginStatus != ParentUser.LoginType.Login)
		{
			UIParentComfirm.instance.ShowTipsBtn("您尚未登录，请登录",gotoLogin);
			return;
		}
		UIParentStartInfo.pageMode = UIParentStartInfo.PageMode.ModifyInfo ;
		UIParentStartInfo.panelName = UIParentStartInfo.PanelName.ChildAge ;
		// Age and sex are edited in the start info scene. ModifyInfo mode, the target panel and
		// the current scene name as oriScene are all set before the scene change.
		UIParentStartInfo.oriScene = Application.loadedLevelName ;
		ParentScenesManager.getInstance().gotoScene (ParentScenesManager.Scene_StartInfo);
	}

	public void userSexDown(GameObject go)
	{
		if(ParentUser.getInstance().loginStatus != ParentUser.LoginType.Login)
		{
			UIParentComfirm.instance.ShowTipsBtn("您尚未登录，请登录",gotoLogin);
			return;
		}
		UIParentStartInfo.pageMode = UIParentStartInfo.PageMode.ModifyInfo ;
		UIParentStartInfo.panelName = UIParentStartInfo.PanelName.ChildSex ;
		UIParentStartInfo.oriScene = Application.loadedLevelName ;
		ParentScenesManager.getInstance().gotoScene (ParentScenesManager.Scene_StartInfo);
	}

	public void userPwdDown(GameObject go)
	{
		if(ParentUser.getInstance().loginStatus != ParentUser.LoginType.Login)
		{
			UIParentComfirm.instance.ShowTipsBtn("您尚未登录，请登录",gotoLogin);
			return;
		}
		goPwdPanel.SetActive (true);
	}

	public void userProfileChangeDown(GameObject go)
	{
		// The last character of the clicked name is the avatar ID, so userProfile4 gives 4.
		// profileID is set before refreshUI so the new sprite shows at once, and then the server
		// is told.
		int profileID = int.Parse(go.name.Substring(go.name.Length-1));
		ParentUser.getInstance().profileID = profileID;
		refreshUI();
		goUserProfilePanel.SetActive (false);
		
		DictionaryList<string,string> updateInfoList = new DictionaryList<string, string> ();
		updateInfoList.Add("userpic",""+profileID) ;
		NetTest.userInfoUpdate (updateInfoList) ;
	}

	public void userNickNameChangeDown(GameObject go)
	{
		//判断昵称是不符合要求。
		string strName=goNickNamePanel.transform.Find ("IptNickName").GetComponent<UIInput>().value;
		// The trimmed name must measure 6 to 20 inclusive by CommonUtil.GetLength; outside that
		// range a tip is shown and nothing changes.
		int nLen=CommonUtil.GetLength(strName.Trim ());
		if(nLen<6||nLen>20)
		{
			UIParentComfirm.instance.ShowTips("用户昵称请保持6-20位，中文字符算2位",null);
			return;
		}

		
		// ParentUser keeps the untrimmed input, while the server receives the trimmed name.
		ParentUser.getInstance().nickName = goNickNamePanel.transform.Find ("IptNickName").GetComponent<UIInput>().value;
		goNickNamePanel.SetActive (false);
		refreshUI();
		
		DictionaryList<string,string> updateInfoList = new DictionaryList<string, string> ();
		updateInfoList.Add("username",strName.Trim ()) ;
		NetTest.userInfoUpdate (updateInfoList) ;
	}

	public void userPwdChangeDown(GameObject go)
	{
		//判断密码长度是\否为6-12 ，字母和数字组成。
		string strPwd=goPwdPanel.transform.Find ("IptPwd").GetComponent<UIInput>().value;
		string strPwdAgain=goPwdPanel.transform.Find ("IptPwdAgain").GetComponent<UIInput>().value;
		// Both checks run before anything changes: first the format through CommonUtil.IsPwdRight,
		// then equality of the two entries.
		if(!(CommonUtil.IsPwdRight(strPwd)))
		{
			UIParentComfirm.instance.ShowTips("密码长度需要大于6位，且小于12位，字母和数字",null);
			return;
		}
		if (strPwd!=strPwdAgain)
		{
			UIParentComfirm.instance.ShowTips("两次输入的密码不一样，请确认",null);
			return;
		}

		goPwdPanel.SetActive (false);
		
		// With bAlone set, no request is sent, and because only userPwdUpdateReturn stores the
		// password, ParentUser.Pwd keeps its old value.
		if(!ParentAppConfig.bAlone)
		{
			NetTest.userPwdUpdate(ParentUser.getInstance().Pwd,strPwd);
		}
	}
	
	public void exitLoginDown(GameObject go){
		if(ParentUser.getInstance().loginStatus != ParentUser.LoginType.Login)
		{
			UIParentComfirm.instance.ShowTipsBtn("您尚未登录，请登录",gotoLogin);
			return;
		}
		UmengAnalysis.instance.userLogout();
		ParentUser.getInstance().deleteLocalToken() ;
		ParentUser.getInstance().loginStatus = ParentUser.LoginType.NotLogin ;
		ParentScenesManager.getInstance().gotoScene (ParentScenesManager.Scene_Login);
	}

	public void exitPanel(GameObject go){
		go.transform.parent.gameObject.SetActive(false);
	}
	
	private void usertInfoReturn(string strEvent, string args){
		refreshUI() ;
	}
	
	private void userPwdUpdateReturn(string strEvent, string args){
		// The new password is read back from the IptPwd field when the reply arrives, so the field
		// still has to hold it at that time.
		ParentUser.getInstance().Pwd = goPwdPanel.transform.Find ("IptPwd").GetComponent<UIInput>().value;
		UIParentComfirm.instance.ShowTips("密码修改成功",null);
	}

	public void gotoLogin()
	{
		ParentUser.getInstance().loginStatus = ParentUser.LoginType.NotLogin ;
		ParentScenesManager.getInstance ().gotoScene (ParentScenesManager.Scene_Login);
	}
}
