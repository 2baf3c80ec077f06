/*
 * Shows the name and description of the test that ParentTestManager holds as current, and the
 * start button asks the server for that test through NetTest.testList with the current test's ID.
 */
using UnityEngine;

public class UIParentTestIntro : MonoBehaviour {


	public UILabel lblName ;
	public UILabel lblDes ;

	// Use this for initialization
	void Start () {
		refreshUI() ;

		// The move to the test scene happens only in testListReturn, after the TESTLIST reply has
		// arrived and initTest has run, so StartDown by itself changes nothing on screen.
		ParentEventManager.Instance.AddEvent (ParentConstData.EventNames.TESTLIST, new ParentEventManager.EventCallback (testListReturn)) ;
	}
	
	void OnDestroy(){
		Debug.Log ("destroy");
		ParentEventManager.Instance.RemoveEvent (ParentConstData.EventNames.TESTLIST, new ParentEventManager.EventCallback (testListReturn)) ;
	}

	// Update is called once per frame
	void Update () {
	
	}

	void refreshUI(){
		lblName.text = UIUtil.LabelTextBold(ParentTestManager.getInstance ().currentTest.name) ;
		lblDes.text = UIUtil.LabelTextBold(ParentTestManager.getInstance ().currentTest.des) ;
	}


	public void StartDown(){
		print ("idididididi:"+ParentTestManager.getInstance ().currentTest.id) ;
		NetTest.testList (ParentTestManager.getInstance ().currentTest.id);
	}


	private void testListReturn(string strEvent, string args){
		ParentTestManager.getInstance (). initTest() ;
		ParentScenesManager.getInstance().gotoScene(ParentScenesManager.Scene_Test);
	}
}
