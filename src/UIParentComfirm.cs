/*
 * Shared dialog host with three popups: a plain tip closed by clicking it, a tip with an OK
 * button, and an OK/cancel confirm. Awake publishes the static instance that other scripts call,
 * and Start hides all three popups. Each Show method stores its callbacks in fields, fills the
 * lblContent child and hooks the click handlers. Each handler hides its popup and then runs the
 * stored callback.
 */
using UnityEngine;

public class UIParentComfirm : MonoBehaviour
{

	public GameObject tipsGo;
	public GameObject comfirmGo;
	public GameObject tipsWithBtnGo;

	public static UIParentComfirm instance;
	
	// Use this for initialization
	void Awake ()
	{
		instance = this;
	}

	void Start ()
	{
		tipsGo.SetActive (false);
		comfirmGo.SetActive (false);
		tipsWithBtnGo.SetActive (false);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public delegate void CallBack ();

	CallBack tipsClickCallBack;

	public void ShowTips (string msg,CallBack clickCallBack=null)
	{
		// Only one callback per popup type is kept, so showing the same popup again before it is
		// clicked replaces the earlier callback.
		tipsClickCallBack = clickCallBack;
		GameObject comfirm=tipsGo.gameObject;

		comfirm.SetActive (true);
		UILabel label=comfirm.transform.Find("lblContent").GetComponent<UILabel>();
		label.text=UIUtil.LabelTextBold(msg);
			
		UIEventListener.Get(comfirm).onClick=OnTipsClick;
	}

	public void OnTipsClick (GameObject go)
	{
		// The clicked object here is the tip popup itself.
		go.SetActive (false);

		if (tipsClickCallBack != null) {
			tipsClickCallBack();
		}
	}


	CallBack tipsBtnCallBack;

	public void ShowTipsBtn (string msg, CallBack okCallBack)
	{
		tipsBtnCallBack = okCallBack;
		GameObject comfirm=tipsWithBtnGo.gameObject;

		comfirm.SetActive (true);
		UILabel label=comfirm.transform.Find("lblContent").GetComponent<UILabel>();
		label.text=UIUtil.LabelTextBold(msg);

		GameObject btnOK=comfirm.transform.Find("btnOK").gameObject;
		
		UIEventListener.Get(btnOK).onClick=OnTipsBtnClick;
	}
	
	public void OnTipsBtnClick (GameObject go)
	{
		// The OK button is a child of the popup, so hiding its parent closes the whole dialog.
		go.transform.parent.gameObject.SetActive (false);
		
		if (tipsBtnCallBack != null) {
			tipsBtnCallBack();
		}
	}





	CallBack comfirmOKCallBack;
	CallBack comfirmCancelCallBack;

	public void ShowComfirm (string msg, CallBack okCallBack, CallBack cancelCallBack)
	{
		comfirmOKCallBack = okCallBack;
		comfirmCancelCallBack = cancelCallBack;

		GameObject comfirm=comfirmGo.gameObject;

		comfirm.SetActive (true);
		UILabel label=comfirm.transform.Find("lblContent").GetComponent<UILabel>();
		label.text=UIUtil.LabelTextBold(msg);

		GameObject btnOK=comfirm.transform.Find("btnOK").gameObject;
		GameObject btnCalcel=comfirm.transform.Find("btnCancel").gameObject;

		UIEventListener.Get(btnOK).onClick=OnConfirmOKClick;
		UIEventListener.Get(btnCalcel).onClick=OnConfirmCancelClick;
	}
	
	public void OnConfirmOKClick (GameObject go)
	{
		go.transform.parent.gameObject.SetActive (false);

		if (comfirmOKCallBack != null) {
			comfirmOKCallBack();
		}
	}
	public void OnConfirmCancelClick (GameObject go)
	{
		go.transform.parent.gameObject.SetActive (false);

		if (comfirmCancelCallBack != null) {
			comfirmCancelCallBack();
		}
	}
}
