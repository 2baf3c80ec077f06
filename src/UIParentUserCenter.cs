/*
 * User centre screen: shows ParentUser's name, satisfaction stars, score, insist value, level and
 * avatar, plus task cards from ParentTaskCardManager filtered by the selected tab. Start asks the
 * server for user info and tasks and draws once from cached data. The USERINFO_GET and TASK_GET
 * replies and each tab click redraw the whole screen. Clicking a card makes it current and opens
 * the task card scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIParentUserCenter : MonoBehaviour {
	public UILabel lblUserName;
	public UIValueStar starSatisfaction ;

	public UILabel lblAllScore;
	public UILabel lblInsistValue;
	public GameObject taskItemContainer;
	public GameObject taskItemPrefab;
	public UIPanel taskConfirmPanel;

	public UILabel lblLevel ;

	public GameObject userProfilePanelGo ;
	public GameObject userProfileGo ;
	
	public TabManager tabManager ;

	void Awake () {
		// Every tab change goes to OnTabClick, which redraws the task list for the new tab.
		tabManager.callback = OnTabClick;
	}

	// Use this for initialization
	void Start () {
		print ("UIParentUserCenter") ;

		NetTest.userInfoGet ();
		NetTest.taskGet () ;
		
		refreshUI() ;
		
		ParentEventManager.Instance.AddEvent (ParentConstData.EventNames.USERINFO_GET, new ParentEventManager.EventCallback (usertInfoReturn)) ;
		ParentEventManager.Instance.AddEvent (ParentConstData.EventNames.TASK_GET, new ParentEventManager.EventCallback (userTaskReturn)) ;
	}
	
	public void refreshUI(){
		lblUserName.text = ParentUser.getInstance().nickName ;
		starSatisfaction.setCurrentNum(ParentUser.getInstance().satisfactionValue) ;
		lblAllScore.text = ""+ParentUser.getInstance().score ;
		lblInsistValue.text = ""+ParentUser.getInstance().insistValue ;
		
		lblLevel.text = ""+ParentUser.getInstance().level ;

		UIEventListener.Get(userProfileGo).onClick = UserProfileDown ;
		//为图标增加监听
		for(int i=1;i<ParentHallData.ParentProfileName.Length;i++)
		{
			// Children named userProfile1, userProfile2 and so on must exist under
			// userProfilePanelGo, one for each avatar name from index 1. A missing child makes
			// Find return null, and reading .gameObject then throws.
			GameObject one = userProfilePanelGo.transform.Find ("userProfile"+i).gameObject;
			UIEventListener.Get(one).onClick = OnUserProfileChange;
		}
		//初始化图标面板
		userProfilePanelGo.SetActive (false);
		userProfileGo.GetComponent<UISprite>().spriteName = ParentUser.getInstance().ProfileStr;
		
		// Destroy takes effect at the end of the frame, so the old rows are still present while
		// the new ones are added, yet they no longer show once the frame ends.
		foreach(UITaskItem task in taskItemContainer.GetComponentsInChildren<UITaskItem>())
		{
			Destroy(task.gameObject);
		}
		
		List<int> taskCardIDList = null ;
		// Tab 0 lists the to-do IDs, and any other tab lists the finished IDs.
		if(tabManager.selectedIndex == 0){
			taskCardIDList = ParentTaskCardManager.getInstance().taskCardIDList_todo ;
		}else{
			taskCardIDList = ParentTaskCardManager.getInstance().taskCardIDList_finish ;
		}
		
		for (int i =0;i<taskCardIDList.Count;i++){
			int id = taskCardIDList[i];
			ParentTaskCard tmpCard = ParentTaskCardManager.getInstance().taskCardList.getValue(id);
			UITaskItem task = NGUITools.AddChild(taskItemContainer,taskItemPrefab).GetComponent<UITaskItem>();
			task.TaskCard = tmpCard;
			UIEventListener.Get(task.gameObject).onClick = OnGameClick;
			
			Vector3 loc = task.transform.localPosition;
			// Rows step down from 246 by sprite height plus 17; with 120-high rows, row 2 lands at
			// 246 - 137*2 = -28.
			task.transform.localPosition = new Vector3(loc.x, 246-(task.GetComponent<UISprite>().height+17) * i, loc.z);
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnDestroy(){
		Debug.Log ("destroy");
		ParentEventManager.Instance.RemoveEvent (ParentConstData.EventNames.USERINFO_GET, new ParentEventManager.EventCallback (usertInfoReturn)) ;
		ParentEventManager.Instance.RemoveEvent (ParentConstData.EventNames.TASK_GET, new ParentEventManager.EventCallback (userTaskReturn)) ;
	}
	
	////打开具体的操作任务面板
	private void OnGameClick(GameObject go){
		print ("item click!");
		
		// The task card scene reads the clicked row's card as currentTaskCard, and showMode 0 is
		// set before the scene change.
		ParentTaskCardManager.getInstance().currentTaskCard = go.GetComponent<UITaskItem>().TaskCard;
		print (ParentTaskCardManager.getInstance().currentTaskCard.taskData.title) ;
		
		UIParentTaskCard.showMode = 0 ;
		ParentScenesManager.getInstance ().gotoScene (ParentScenesManager.Scene_TaskCard);
	}
	//提示框 显示详细 组件
	public void OnConfirmTips()
	{
		taskConfirmPanel.gameObject.SetActive(false);
		UIParentTaskCard.showMode = 0 ;
		ParentScenesManager.getInstance ().gotoScene (ParentScenesManager.Scene_TaskCard);
	}
	//提示框 完成 组件
	public void OnConfirmComplete()
	{
		taskConfirmPanel.gameObject.SetActive(false);
		
		// Requires currentTaskCard to be set. Its ID is read before the reference is cleared, then
		// that ID is removed from taskCardList before the redraw.
		int id = ParentTaskCardManager.getInstance().currentTaskCard.ID;
		print ("OnConfirmComplete  id:"+id) ;
		ParentTaskCardManager.getInstance().currentTaskCard = null;
		ParentTaskCardManager.getInstance().taskCardList.Remove(id);
		refreshUI();
	}
	
	//更换头像 组件
	public void UserProfileDown(GameObject go)
	{
		ParentScenesManager.getInstance().gotoScene (ParentScenesManager.Scene_UserInfo);
	}
	
	public void OnUserProfileChange(GameObject go)
	{
		// The avatar number is the last character of the object name, so userProfile3 gives 3;
		// only that last digit is read.
		int profileID = int.Parse(go.name.Substring(go.name.Length-1));	//头像ID
		userProfileGo.GetComponent<UISprite>().spriteName = ParentHallData.ParentProfileName[profileID];
		userProfileGo.GetComponent<UIButton>().normalSprite = ParentHallData.ParentProfileName[profileID];
		userProfilePanelGo.SetActive(false);
	}
	
	public void OnTabClick(int tabIndex){
		print ("OnTabClick:"+tabIndex) ;
		refreshUI();
	}
	
	
	private void usertInfoReturn(string strEvent, string args){
		refreshUI();
	}
	private void userTaskReturn(string strEvent, string args){
		refreshUI();
	}
}
