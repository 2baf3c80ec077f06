/*
 * Switches the login scene between its login, find-password and register panels. UIMode is static,
 * so the chosen mode outlives this component, and Start reopens that panel. Each goto method sets
 * the mode and calls changePanel, which activates exactly one panel.
 */
using UnityEngine;

public class UIParentLoginManager : MonoBehaviour
{
	public static int UIMode = 1;
	public GameObject goLogin;
	public GameObject goFindPwd;
	public GameObject goRegister;

	// 单例模式定义
	private static UIParentLoginManager instance;

	//获取唯一实例的方法
	public static UIParentLoginManager getInstance ()
	{
		return instance;
	}
	void Awake ()
	{
		instance = this;
	}
	void Start ()
	{
		changePanel ();
	}

	void Update ()
	{
	}

	public void gotoLoginPanel ()
	{
		UIMode = 1;
		changePanel ();
	}

	public void gotoFindPwdPanel ()
	{
		UIMode = 2;
		changePanel ();
	}
	
	public void gotoRegisterPanel ()
	{
		UIMode = 3;
		changePanel ();
	}

	public void changePanel ()
	{
		switch (UIMode) {
		case 1:
			goLogin.SetActive (true);
			goFindPwd.SetActive (false);
			goRegister.SetActive (false);
			break;
			
		case 2:
			goLogin.SetActive (false);
			goFindPwd.SetActive (true);
			goRegister.SetActive (false);
			break;
			
		case 3:
			goLogin.SetActive (false);
			goFindPwd.SetActive (false);
			goRegister.SetActive (true);
			break;
			
		// Any mode other than 2 or 3 falls back to the login panel.
		default:
			goLogin.SetActive (true);
			goFindPwd.SetActive (false);
			goRegister.SetActive (false);
			break;
		}
	}
}
