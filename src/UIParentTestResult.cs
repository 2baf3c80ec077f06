/*
 * Shows the current test's outcome in two views, one with the score and result text and one with
 * advice. Start shows the advice toggle or its disabled counterpart, depending on the test's
 * hasAdvise flag. The toggle callback records the chosen view in toggleIndex, and refreshUI then
 * fills and shows only that view. finishDown goes back to the test list.
 */
using UnityEngine;

public class UIParentTestResult : MonoBehaviour {

	public GameObject goAdviceTog ;
	public GameObject goResult;
	public GameObject goAdvice;
	public GameObject goAdviceDisable ;
	
	public UILabel lblScore ;
	public UILabel lblResult ;
	public UILabel lblAdvice ;
	

	public UIScrollView svResult;
	public UIScrollView svAdvice;
	
	private int toggleIndex ;// 1,result .2 :advice
	
	// Use this for initialization
	void Start () {
		goAdviceTog.SetActive(ParentTestManager.getInstance().currentTest.hasAdvise) ;
		goAdviceDisable.SetActive(!ParentTestManager.getInstance().currentTest.hasAdvise) ;
	}

	// Update is called once per frame
	void Update () {}

	public void OnToggleValueChange(){
		print ("OnToggleValueChange") ;
		// A toggle group fires this for both the toggle turning on and the one turning off, and
		// only the one becoming true acts. Any toggle not named resultMode selects the advice
		// view.
		if(UIToggle.current.value){
			int groupNum = UIToggle.current.group ;
			print ("group:"+groupNum);
			print ("name:"+UIToggle.current.name) ;
			print ("value:"+UIToggle.current.value) ;
			
			if(UIToggle.current.name=="resultMode"){
				toggleIndex = 1 ;
			}else{
				toggleIndex = 2 ;
			}
			
			refreshUI() ;
			
		}
	}
	
	
	public void refreshUI(){
		if(toggleIndex == 1){
			goResult.SetActive(true) ;
			goAdvice.SetActive(false) ;
			
			lblScore.text = UIUtil.LabelTextBold("得    分：         "+ParentTestManager.getInstance().currentTest.resultScore);
			lblResult.text = UIUtil.LabelTextBold(ParentTestManager.getInstance().currentTest.resultContent) ;
			print ("x,y:"+lblResult.border.x+":"+lblResult.border.y) ;
			print ("x,y:"+lblResult.localSize.x+":"+lblResult.localSize.y) ;
			
			// The collider is sized to the label after the new text is set, so it covers the whole
			// text. ResetPosition then moves the scroll view back to its start.
			lblResult.transform.gameObject.GetComponent<BoxCollider>().size=new Vector3(lblResult.localSize.x,lblResult.localSize.y,0);
			
			svResult.ResetPosition();
			
		}else{
			goResult.SetActive(false) ;
			goAdvice.SetActive(true) ;
			
			lblAdvice.text = UIUtil.LabelTextBold(ParentTestManager.getInstance().currentTest.adviseContent) ;
			lblAdvice.transform.gameObject.GetComponent<BoxCollider>().size=new Vector3(lblAdvice.localSize.x,lblAdvice.localSize.y,0);
			
			svAdvice.ResetPosition();
			
		}
	}
	
	public void finishDown(){
		// popStillScene is called for the test list before gotoScene switches to it.
		ParentScenesManager.getInstance().popStillScene(ParentScenesManager.Scene_TestList,true);
		ParentScenesManager.getInstance().gotoScene(ParentScenesManager.Scene_TestList);
	}
}
