/*
 * Shows the text gathered during a talk, with each "@@" turned into a line break and three
 * newlines added at the end. The buttons return to the talk list or open the first newly received
 * task card in showMode 1.
 */
using UnityEngine;


public class UIParentTalkResult : MonoBehaviour {
	
	public UILabel lblContent;
	public GameObject panelIntro;
    // Use this for initialization
    void Start() {
		string content = ParentTalkManager.getInstance().resultStr.Replace("@@","\r\n");
		for(int i =0;i<3;i++){
			content+= "\n";
		}
		
        lblContent.text = UIUtil.LabelTextBold(content);
        
		panelIntro.SetActive(false);
    }

    // Update is called once per frame
    void Update() {

    }

    public void readClick() {
        ParentScenesManager.getInstance().gotoScene(ParentScenesManager.Scene_TalkList);
    }
	
	public void IntroStartDown(){
		UIParentTaskCard.showMode = 1;
        UIParentTaskCard.showCardIndex = 0;
        ParentScenesManager.getInstance().gotoScene(ParentScenesManager.Scene_TaskCard);
	}
	public void IntroCancelDown(){
		panelIntro.SetActive(false);
	}
}
