/*
 * One row of the test list: setContent stores the row index and test data and redraws, and a click
 * makes that test current in ParentTestManager and opens the test intro scene.
 */
using UnityEngine;

public class UIParentTestListItem : MonoBehaviour {
	public static string[] BG_IMGS = {"任务面板-咖啡色","任务面板-绿色","任务面板-蓝色","任务面板-黄色"} ;
	
	private int index ;
	private ParentTestItem testData ;
	
	
	public UILabel lblName ;
	public UILabel lblDes ;
	public UISprite sptFinish ;
	
	private UIButton uiButton ;
	
	
	// Use this for initialization
	void Start () {
		uiButton = gameObject.GetComponent<UIButton>();
		UIEventListener.Get(gameObject).onClick = gotoTest;
	}
	
	// Update is called once per frame
	void Update () {
	}


	void refreshUI(){
		lblName.text = UIUtil.LabelTextBold(testData.name) ;
		// Descriptions longer than 26 characters are cut to their first 26 plus an ellipsis.
		lblDes.text = UIUtil.LabelTextBold(testData.des.Length>26?testData.des.Substring(0,26)+"...":testData.des) ;

		// Backgrounds cycle through the four names in BG_IMGS by row index, so row 5 uses entry 1;
		// the finished marker shows only when isDo is true.
		int bgMode = index%4 ;
		this.GetComponent<UISprite>().spriteName = BG_IMGS[bgMode] ;
		this.GetComponent<UIButton>().normalSprite = BG_IMGS[bgMode] ;
		sptFinish.gameObject.SetActive(testData.isDo) ;
	}


	public void setContent(int _index,ParentTestItem _data){
		index = _index ;
		testData = _data ;
		refreshUI () ;
	}

	public void gotoTest(GameObject go){
		ParentTestManager.getInstance().currentTestId = testData.id ;
		ParentScenesManager.getInstance().gotoScene(ParentScenesManager.Scene_TestIntro);
	}
}
