/*
 * Runs a multiple-choice test one question at a time from ParentTestManager. refreshUI redraws the
 * progress label, slider and question, plus one item per answer. Clicking an answer records it,
 * advances the manager and redraws, while the previous and redo buttons step back or restart. The
 * content background and button group grow downward for questions with more than five answers. The
 * TESTRESULT event opens the result scene.
 */
using UnityEngine;

public class UIParentTest : MonoBehaviour {
    public GameObject AnswerContainer;
    public GameObject AnswerItemPrefab;
    public UILabel lblProcess;
    public UILabel lblProcessAll;
    public UISlider siliderProcess;
    public UILabel lblContent;
    public GameObject goContent;
    public GameObject goBtnGroup;
	int heightTmp;
	/// <summary>
	/// These hold the background's starting height and the button group's starting y, read once in
	/// Start, so each refresh computes from them rather than from already-grown values.
	/// </summary>
	int CONTENT_BG_HEIGHT;
	float BTN_GROUP_Y;
	
    // Use this for initialization
    void Start() {
		
		CONTENT_BG_HEIGHT = goContent.GetComponent<UITexture>().height;
        BTN_GROUP_Y = goBtnGroup.transform.localPosition.y;
        refreshUI();
		ParentEventManager.Instance.AddEvent(ParentConstData.EventNames.TESTRESULT, testResultReturn);
    }
	
	void OnDestroy(){
		Debug.Log("destroy");
		ParentEventManager.Instance.RemoveEvent(ParentConstData.EventNames.TESTRESULT, testResultReturn);
	}
	
	private void refreshUI() {
		
        lblProcess.text = UIUtil.LabelTextBold(string.Empty + (ParentTestManager.getInstance().processIndex + 1));
        // The float cast avoids integer division; on question 3 of 10 the slider is 0.2 while the
        // label reads 3/10.
        siliderProcess.value = (float)ParentTestManager.getInstance().processIndex / ParentTestManager.getInstance().currentTest.questionList.Length();
        lblProcessAll.text = (ParentTestManager.getInstance().processIndex + 1) + "/" + ParentTestManager.getInstance().currentTest.questionList.Length();
        lblContent.text = ParentTestManager.getInstance().currentQuestion.question;
        UIParentTestAnswerItem[] oldItems = AnswerContainer.transform.GetComponentsInChildren<UIParentTestAnswerItem>();
        foreach (UIParentTestAnswerItem oldItem in oldItems)
        {
            DestroyImmediate(oldItem.gameObject);
        }
		
        int anwserNum = ParentTestManager.getInstance().currentQuestion.answerlist.Count;
        
		heightTmp = 0;
		int step = 145;
        for (int i = 0; i < anwserNum; i++)
        {
            ParentTestAnswer answer = ParentTestManager.getInstance().currentQuestion.answerlist[i];
            UIParentTestAnswerItem testItem = NGUITools.AddChild(AnswerContainer, AnswerItemPrefab).GetComponent<UIParentTestAnswerItem>();
            testItem.setAnswerData(answer);
            UIEventListener.Get(testItem.gameObject).onClick = OnAnswerClick;
            Vector3 tmpPos = testItem.transform.localPosition;
            // Answers step down 145 from y 50, giving 50, -95 and -240.
            heightTmp = 50 - (step * i);
            testItem.transform.localPosition = new Vector3(tmpPos.x, heightTmp, tmpPos.z);
        }
		
		heightTmp -= 70;
        // Five answers fit the base layout, and each extra one adds 145, so seven answers make the
        // background 290 taller and move the buttons 290 down.
        if (anwserNum > 5) {
            goContent.GetComponent<UITexture>().height = CONTENT_BG_HEIGHT + (anwserNum - 5) * step;
            Vector3 t = goBtnGroup.transform.localPosition;
            goBtnGroup.transform.localPosition = new Vector3(t.x, BTN_GROUP_Y - (anwserNum - 5) * step, t.z);
        } else {
            goContent.GetComponent<UITexture>().height = CONTENT_BG_HEIGHT;
            Vector3 t = goBtnGroup.transform.localPosition;
            goBtnGroup.transform.localPosition = new Vector3(t.x, BTN_GROUP_Y, t.z);
        }
        // The collider follows the resized background.
        goContent.GetComponent<BoxCollider>().size = goContent.GetComponent<UITexture>().localSize;
    }

    // Update is called once per frame
    void Update() {

    }

    void OnAnswerClick(GameObject go) {
        print("item click!");
        UIParentTestAnswerItem testItem = go.GetComponent<UIParentTestAnswerItem>();  
        // The answer is recorded for the current question before nextHandle advances, and
        // refreshUI then draws the manager's new current question.
        ParentTestManager.getInstance().setProgress(ParentTestManager.getInstance().currentQuestion.id, testItem.answerData.id);
        ParentTestManager.getInstance().nextHandle();
        refreshUI();
        
    }

    public void preDown() {
        ParentTestManager.getInstance().preHandle();
        refreshUI();
    }
    public void redoDown() {
        ParentTestManager.getInstance().initTest();
        refreshUI();
    }
	 private void testResultReturn( string strEvent, string args )
     {
         ParentScenesManager.getInstance().gotoScene(ParentScenesManager.Scene_TestResult);
     }
}
