/*
 * Plays the easy mode of the game-7 scenario set. Each item shows a description and two choices;
 * picking one records the choice, sends it to the server and reveals whether it was right, with an
 * explanation. On a first visit with no current item, the screen waits for GAME7_LIST and then
 * takes the easy item at the manager's current index. Otherwise it draws the manager's current
 * item at once. nextDown will not advance until a choice is made, and goOnDown switches to hard
 * mode at its first item.
 */
using UnityEngine;

public class UIParentGsblEasy : MonoBehaviour {

	public UILabel lblTitle;
	public UILabel lblChoise1;
	public UILabel lblChoise2;
	public GameObject goResult;
	public UISprite sptIsRight;
	public UILabel lblResult;
	public GameObject goFirstIn;
	public GameObject goNotFirstIn;
	public UILabel lblIndex;
	public UIToggle tglChoise1;
	public UIToggle tglChoise2;

	/// <summary>
	/// 0 means no choice yet and keeps the result panel hidden; 1 or 2 names the chosen toggle.
	/// </summary>
	private int toggleIndex = 0;
	private ParentGameGsblItemEasy currentData;

	void Start () {
		// The list is fetched only on this path; on other visits the currentItem already set in
		// the manager is used as is.
		if(ParentGameGsblManager.getInstance().isFirstIn && ParentGameGsblManager.getInstance().currentItem == null){
			ParentEventManager.Instance.AddEvent(ParentConstData.EventNames.GAME7_LIST, new ParentEventManager.EventCallback(gameResultReturn));
			NetTest.game7List();
		}else{
			initData();
			refreshUI();
		}

	}

	void OnDestroy(){
		Debug.Log("destroy");
		ParentEventManager.Instance.RemoveEvent(ParentConstData.EventNames.GAME7_LIST, new ParentEventManager.EventCallback(gameResultReturn));
	}

	void Update () {				
	}

	void initData(){
		toggleIndex = 0;
		// The as cast yields null when the current item is not an easy item, and refreshUI would
		// then throw.
		currentData = ParentGameGsblManager.getInstance().currentItem as ParentGameGsblItemEasy;
	}

	void refreshUI(){
		lblTitle.text = currentData.info.des;
		lblChoise1.text = currentData.info.choice1;
		lblChoise2.text = currentData.info.choice2;

		if(toggleIndex == 0){
			goResult.SetActive(false);
		}else{
			goResult.SetActive(true);
			if(currentData.IsRight){
				sptIsRight.spriteName = "选对对话框";
			}else{
				sptIsRight.spriteName = "选错对话框";
			}
			lblResult.text = UIUtil.LabelTextBold(currentData.result);
		}

		// Which footer panel shows depends only on the manager's first-visit flag.
		if(ParentGameGsblManager.getInstance().isFirstIn){
			goFirstIn.SetActive(true);
			goNotFirstIn.SetActive(false);
		}else{
			goFirstIn.SetActive(false);
			goNotFirstIn.SetActive(true);
		}

		lblIndex.text = "" + (currentData.index + 1);
	}

	public void OnToggleValueChange(){
		print ("OnToggleValueChange");
		// NGUI calls this when a toggle turns off too; only the toggle turning on is handled.
		if(UIToggle.current.value){
			int group = UIToggle.current.group;
			print ("group:"+group);
			print ("name:"+UIToggle.current.name);
			print ("value:"+UIToggle.current.value);
			// The two toggles are told apart by GameObject name; any other name leaves toggleIndex
			// unchanged.
			if(UIToggle.current.name == "ChoiseItem1"){
				toggleIndex = 1;
			}else if(UIToggle.current.name == "ChoiseItem2"){
				toggleIndex = 2;
			}

			currentData.selectedIndex = toggleIndex;
			LogRecord.gameRecordLog_7_easy(currentData.id, "" + currentData.selectedIndex);
			NetTest.game7EasyModeChose(currentData.id,"" + currentData.selectedIndex);
			refreshUI();
		}
	}

	public void goOnDown(){
		// Hard mode always starts at index 0, whichever easy item was open.
		ParentGameGsblManager.getInstance().currentIndex = 0;
		ParentGameGsblManager.getInstance().currentItem = ParentGameGsblManager.getInstance().hardModeList.getValueByIndex(ParentGameGsblManager.getInstance().currentIndex);
		ParentScenesManager.getInstance().gotoScene(ParentScenesManager.Scene_GameGsblHard);
	}

	public void nextDown(){
		print ("#############nextDown.....");
		// selectedIndex 0 means the current item has no answer yet.
		if(currentData.selectedIndex == 0){
			UIParentComfirm.instance.ShowTips("请先选择当前的选项", null);
			return;
		}
		ParentGameGsblManager.getInstance().nextEasyMode();
		initData();
		refreshUI();
		// Clearing the toggles calls OnToggleValueChange with value false, which it ignores, so
		// the new item starts unanswered.
		tglChoise1.Set(false);
		tglChoise2.Set(false);
	}

	public void backDown(){
		ParentScenesManager.getInstance().gotoScene(ParentScenesManager.Scene_GameGsblList);
	}

	private void gameResultReturn(string strEvent, string args){
		ParentGameGsblManager.getInstance().currentItem = ParentGameGsblManager.getInstance().easyModeList.getValueByIndex(ParentGameGsblManager.getInstance().currentIndex);
		initData();
		refreshUI();
	}
}
