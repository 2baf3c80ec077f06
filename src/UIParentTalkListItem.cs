/*
 * One talk list row: setContent fills its number, id and bold name, and gotoTalk starts that talk.
 */
using UnityEngine;


public class UIParentTalkListItem : MonoBehaviour {
    public string talkName;
    public int talkIndex;
    public int talkId; 

    public UILabel lblName;
    public UILabel lblIndex;

    private UIButton uiButton;

    // Use this for initialization
    void Start() {
        uiButton = this.gameObject.GetComponent<UIButton>();
    }

    // Update is called once per frame
    void Update() {

    }


    public void setContent(int index,int id,string talkName) {
		talkIndex = index;
        talkId = id;
        this.talkName = talkName;
        lblName.text = UIUtil.LabelTextBold(this.talkName);
        lblIndex.text = UIUtil.LabelTextBold(string.Empty + talkIndex);
    }



    /// <summary>
    /// Sets talkID first and then calls initTaklManager, so the manager is set up for this row
    /// before the talk scene opens.
    /// </summary>
    public void gotoTalk() { 
        UmengAnalysis.instance.GameBegin("6");
        ParentTalkManager.getInstance().talkID = talkId;
        ParentTalkManager.getInstance().initTaklManager();
        ParentScenesManager.getInstance().gotoScene(ParentScenesManager.Scene_Talk);
    }
}
