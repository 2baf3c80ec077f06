/*
 * Shows the game-7 scenario list with a toggle between easy and hard items. Start subscribes to
 * GAME7_LIST and requests the list. Until the reply sets dataLoaded, toggle changes only record
 * the chosen mode. Each refresh clears the existing rows and rebuilds them from the chosen list,
 * numbered from 1.
 */
using UnityEngine;

public class UIParentGsblList : MonoBehaviour {

	public GameObject listContentGo;
	public GameObject listItemPrefab;
	private bool dataLoaded;
	/// <summary>
	/// 1 selects the easy list and 2 the hard list; the easy list shows first.
	/// </summary>
	private int toggleIndex = 1;

	void Awake () { 
		print("..........awake..");
		dataLoaded = false;
	
	} 
	
	void Start () { 
		print("..........start..");
		ParentEventManager.Instance.AddEvent(ParentConstData.EventNames.GAME7_LIST, new ParentEventManager.EventCallback(gameResultReturn));
		NetTest.game7List();
	}

	void OnDestroy(){
		Debug.Log("destroy");
		ParentEventManager.Instance.RemoveEvent(ParentConstData.EventNames.GAME7_LIST, new ParentEventManager.EventCallback(gameResultReturn));
	}

	void Update () {				
	}

	void refreshEasyList(){
		// If this list has not been received, nothing is drawn and any old rows stay.
		if(ParentGameGsblManager.getInstance().easyModeList == null){
			return;
		}
		clearList();
		int liHeight = 0;
		DictionaryList<string,ParentGameGsblItemEasy> list = ParentGameGsblManager.getInstance().easyModeList;
		for(int i=0; i<list.Length();i++){
			ParentGameGsblItemEasy item = list.getValueByIndex(i);
			UIParentGsblListItem uiItem = NGUITools.AddChild(listContentGo, listItemPrefab).GetComponent<UIParentGsblListItem>();
			uiItem.setContent(i+1,item);
			Vector3 pos = uiItem.transform.localPosition;
			liHeight = uiItem.GetComponent<UISprite>().height;
			// Rows go down from y 970, each step being the row sprite's height plus a 22 gap; a
			// height of 200 puts rows at 970, 748 and 526.
			uiItem.transform.localPosition = new Vector3(pos.x, 970 - (liHeight + 22) * i,pos.z);
		}
	}

	void refreshHardList(){
		if(ParentGameGsblManager.getInstance().hardModeList == null){
			return;
		}
		clearList();
		int liHeight = 0;
		DictionaryList<string, ParentGameGsblItemHard> list = ParentGameGsblManager.getInstance().hardModeList;
		for(int i=0; i<list.Length();i++){
			ParentGameGsblItemHard item = list.getValueByIndex(i);
			UIParentGsblListItem uiItem = NGUITools.AddChild(listContentGo, listItemPrefab).GetComponent<UIParentGsblListItem>();
			uiItem.setContent(i+1,item);
			Vector3 pos = uiItem.transform.localPosition;
			liHeight = uiItem.GetComponent<UISprite>().height;
			uiItem.transform.localPosition = new Vector3(pos.x, 970 - (liHeight + 22) * i, pos.z);
		}
	}

	void clearList(){
		UIParentGsblListItem[] listItemArr = listContentGo.GetComponentsInChildren<UIParentGsblListItem>();
		foreach(UIParentGsblListItem item in listItemArr){
			// DestroyImmediate removes the rows at once, so the rows added right after are the
			// only children; Destroy would keep them until the end of the frame.
			DestroyImmediate(item.gameObject);
		}
	}

	private void refreshList(){
		if(toggleIndex == 1){
			refreshEasyList();
		}else{
			refreshHardList();
		}
	}
	
	public void OnToggleValueChange(){
		print ("OnToggleValueChange");
		if(UIToggle.current.value){
			int group = UIToggle.current.group;
			print ("group:"+group);
			print ("name:"+UIToggle.current.name);
			print ("value:"+UIToggle.current.value);
			if(UIToggle.current.name == "EasyMode"){
				toggleIndex = 1;
			}else{
				toggleIndex = 2;
			}
			print ("..............................1");
			if(dataLoaded){
				refreshList();
			}
		}
	}

	private void gameResultReturn(string strEvent, string args){
		print ("..............................2");
		dataLoaded = true;
		refreshList();
	}
}
