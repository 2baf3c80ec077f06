/*
 * Runs a yes/no questionnaire over the items held by the ParentGameFmlxManager singleton. Awake
 * initialises the manager, and Start draws the current item and subscribes to GAME1_RESULT. Each
 * yes or no answer records code 1 or 2 against the current item id and logs it. It then loads a
 * new item, or on the last item sends the collected progress string through NetTest.game1Result.
 * The server reply arrives as GAME1_RESULT and switches to the result scene; OnDestroy removes
 * that handler.
 */
using System;
using UnityEngine;

public class UIParentFmlx : MonoBehaviour {
	
	public UILabel lblIndex;
	public UILabel lblContent;

	public GameObject goTips;
	public GameObject goYesTips;
	public GameObject goNoTips;
	public UILabel lblTipsYes;
	public UILabel lblTipsNo;

	public UIProgressIndex progressIndex;
	public UIButton btnPre;
	public UIButton btnNext;
	
	void Awake () {
		ParentGameFmlxManager.getInstance().init();
	}
	
	void Start () {
		// The indicator length is fixed here rather than read from the manager.
		progressIndex.length = 9;
		refreshUI();
		ParentEventManager.Instance.AddEvent(ParentConstData.EventNames.GAME1_RESULT, new ParentEventManager.EventCallback(gameResultReturn));
	}

	void OnDestroy(){
		Debug.Log("destroy");
		// A new delegate over the same instance method compares equal to the one added in Start,
		// so this removes that subscription.
		ParentEventManager.Instance.RemoveEvent(ParentConstData.EventNames.GAME1_RESULT, new ParentEventManager.EventCallback(gameResultReturn));
	}

	void Update () {				
	}

	/// <summary>
	/// Redraws everything from CurrentItem and hides the tips panel; the previous and next buttons
	/// show only when the manager allows moving that way.
	/// </summary>
	private void refreshUI(){
		goTips.SetActive(false);
		// Item index is zero-based and is shown plus one, so index 0 displays as 1.
		lblIndex.text = "" + (ParentGameFmlxManager.getInstance().CurrentItem.index + 1);
		lblContent.text = UIUtil.LabelTextBold(ParentGameFmlxManager.getInstance().CurrentItem.content);
		progressIndex.Index = ParentGameFmlxManager.getInstance().CurrentItem.index;
		btnPre.gameObject.SetActive(ParentGameFmlxManager.getInstance().canPre());
		btnNext.gameObject.SetActive(ParentGameFmlxManager.getInstance().canNext());
	}

	public void preBtnDown(){
		ParentGameFmlxManager.getInstance().preItem();
		refreshUI();
	}
	public void nextBtnDown(){
		ParentGameFmlxManager.getInstance().nextItem();
		refreshUI();
	}

	public void yesBtnDown(){
		// Code 1 marks an accepted answer and noBtnDown uses 2; the same code goes to the log as a
		// string.
		ParentGameFmlxManager.getInstance().setProgress(ParentGameFmlxManager.getInstance().CurrentItem.id, 1);
		LogRecord.gameRecordLog_1(ParentGameFmlxManager.getInstance().CurrentItem.id, "" + 1);
		overDown();
	}

	public void noBtnDown(){
		ParentGameFmlxManager.getInstance().setProgress(ParentGameFmlxManager.getInstance().CurrentItem.id, 2);
		LogRecord.gameRecordLog_1(ParentGameFmlxManager.getInstance().CurrentItem.id, "" + 2);
		overDown();
	}

	/// <summary>
	/// Shows the yes or no tips panel with the item's example text and records choiseNum as
	/// progress; any value other than 1 takes the no branch.
	/// </summary>
	private void showTips(int choiseNum){

		goTips.SetActive(true);
		goYesTips.SetActive(false);
		goNoTips.SetActive(false);

		if(choiseNum == 1){
			goYesTips.SetActive(true);
			lblTipsYes.text = "此时你的心里情绪是支持[8dff72]正向[-]的\r\n例如："+ ParentGameFmlxManager.getInstance().CurrentItem.tipsYes;
		}else{
			goNoTips.SetActive(true);
			lblTipsNo.text = "此时你的心里情绪是支持[b73f1d]负向[-]的\r\n例如："+ ParentGameFmlxManager.getInstance().CurrentItem.tipsNo;
		}
		ParentGameFmlxManager.getInstance().setProgress(ParentGameFmlxManager.getInstance().CurrentItem.id, choiseNum);
	}
	
	public void overDown(){
		// On the last item no new item is loaded, and the screen stays until GAME1_RESULT arrives.
		if(ParentGameFmlxManager.getInstance().isLastItem()){
			string progressContent = ParentGameFmlxManager.getInstance().getProgressContent();
			print ("结束了，显示结果页面" + progressContent);
			NetTest.game1Result(progressContent);
		}else{
			ParentGameFmlxManager.getInstance().newItem();
			refreshUI();
		}
	}

	private void gameResultReturn(string strEvent, string args){
		ParentScenesManager.getInstance().gotoScene(ParentScenesManager.Scene_GameFmlxResult);
	}
}
