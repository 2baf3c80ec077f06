/*
 * Requests today's tests through NetTest and, when the TODAYTEST event arrives, builds one row per
 * entry of ParentTestManager's testList under listContentGo. Rows are placed top-down by index
 * from a fixed starting height, and two buttons switch to the training scenes.
 */
using UnityEngine;

public class UIParentTestList : MonoBehaviour {

	public GameObject listContentGo;
	public GameObject listItemPrefab ;

	// Use this for initialization
	void Start () {
		NetTest.todayTest () ;
		
		ParentEventManager.Instance.AddEvent (ParentConstData.EventNames.TODAYTEST, new ParentEventManager.EventCallback (testListReturn)) ;
	}
	
	void OnDestroy(){
		Debug.Log ("destroy");
		ParentEventManager.Instance.RemoveEvent (ParentConstData.EventNames.TODAYTEST, new ParentEventManager.EventCallback (testListReturn)) ;
	}

	// Update is called once per frame
	void Update () {
	
	}
	
	void refreshList(){
		int itemHeight = 0 ;

		DictionaryList<string,ParentTestItem> testList = ParentTestManager.getInstance().testList ;

		print (".............."+testList.Length ());
		for(int i=0;i<testList.Length ();i++){
			UIParentTestListItem listItem = NGUITools.AddChild(listContentGo, listItemPrefab).GetComponent<UIParentTestListItem>();
			listItem.setContent (i,testList.getValueByIndex(i)) ;
			
			Vector3 oriLoc = listItem.transform.localPosition ;
			itemHeight = listItem.GetComponent<UISprite>().height ;
			// Each row sits (sprite height + 22) below the previous one, counting down from 720;
			// with 100-high sprites, row 0 is at 720, row 1 at 598 and row 2 at 476, while x and z
			// keep the prefab's values.
			listItem.transform.localPosition = new Vector3(oriLoc.x,720-(itemHeight+22)*i,oriLoc.z) ;
		}
	}

	public void trainInfoDown(){
		ParentScenesManager.getInstance().gotoScene(ParentScenesManager.Scene_Training);
	}

	public void trainListDown(){
		ParentScenesManager.getInstance().gotoScene(ParentScenesManager.Scene_TrainingInfo);
	}




	private void testListReturn(string strEvent, string args){
		print ("testListReturn..............");
		refreshList() ;
	}
}
