/*
 * A thin wrapper over Umeng analytics. Each instance sets the static instance in Awake, and a
 * static flag starts the SDK only once per process. Start and OnDestroy bracket page time with the
 * loaded scene's name, except for the login scene.
 */
using UnityEngine;

/// <summary>
/// 友盟统计接口
/// </summary>
public class UmengAnalysis : MonoBehaviour
{
	public static UmengAnalysis instance;
	public const string APP_KEY_ANDROID = "YOUR_UMENG_ANDROID_APP_KEY";//android
	public const string APP_KEY_IPHONE = "YOUR_UMENG_IPHONE_APP_KEY";//iphone
	public const string APP_CHANEL = "wandoujia";//android
	private static bool IsAppFirstStart = true;
	void Awake()
	{
		instance = this;
		
		if(IsAppFirstStart)
		{
			// Starts with APP_KEY_ANDROID on every platform and takes the channel from
			// ParentStaticData, not from the APP_CHANEL constant.
			Umeng.Analytics.StartWithAppKeyAndChannelId(APP_KEY_ANDROID, ParentStaticData.getInstance().APP_CHANEL);
			Umeng.Analytics.SetLogEnabled(true);
			IsAppFirstStart = false;
		}
		
	}
	void Start()
	{
		print ("......start:"+Application.loadedLevelName);

		// The login scene is skipped both here and in OnDestroy, so page begin and end stay
		// paired.
		if (Application.loadedLevelName != ParentScenesManager.Scene_Login) {
						pageEnter (Application.loadedLevelName);
				}
		
	}
	// Update is called once per frame
	void Update ()
	{
		
	}

	void OnDestroy ()
	{
		print ("......end:"+Application.loadedLevelName);

		if (Application.loadedLevelName != ParentScenesManager.Scene_Login) {
			pageExit (Application.loadedLevelName);
		}
	}

	public void pageEnter (string page)//进入游戏界面，并统计页面启动时间
	{
		Umeng.Analytics.PageBegin (page);
	}
	
	public void pageExit (string page)//退出游戏界面，并统计页面停留时间
	{
		Umeng.Analytics.PageEnd (page);
	}

	public void userLogin (string userId)//用户登陆统计
	{
		// Sign-in is recorded only when the login status is Login; otherwise nothing is sent.
		if (ParentUser.getInstance ().loginStatus == ParentUser.LoginType.Login) {
						Umeng.GA.ProfileSignIn (userId);
				}

	}

	public void userLogout ()//用户登出
	{
		Umeng.GA.ProfileSignOff ();
	}

	void OnApplicationQuit ()
	{
		userLogout ();
	}

	public void BannerDown (string id)//Banner点击统计
	{
		Umeng.Analytics.Event ("Banner_" + id);
	}

	public void GameDayEnter (string id)//进入每日课程统计
	{
		Umeng.Analytics.Event ("GameDay_" + id);
	}

	/// <summary>
	/// GameBegin and GameEnd use the same "Game_" + id key, so a pair of calls times one game.
	/// </summary>
	public void GameBegin (string id)//点击开始游戏
	{
		Umeng.Analytics.EventBegin ("Game_" + id);
	}

	public void GameEnd (string id)//退出游戏
	{
		Umeng.Analytics.EventEnd ("Game_" + id);
	}

}
