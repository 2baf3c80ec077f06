/*
 * One row of the scene list: shows the 1-based scene number and the name, and offers start on a
 * scene never played or review and redo on one already played. Start and redo both report a game
 * start, store the scene's talkID in ParentGameTxyManager and open the conversation scene.
 */
using UnityEngine;

public class UIParentTxyListItem : MonoBehaviour {
    public UILabel lblIndex;
    public UILabel lblName;
    public GameObject goReview;
    public GameObject goRedo;
    public GameObject goStart;
    private ParentGameTxyTalkInfo data;

    private int index;
    // Use this for initialization
    void Start() {
    }

    // Update is called once per frame
    void Update() {
    }
    public void setData(ParentGameTxyTalkInfo _data, int _index) {
        data = _data;
        index = _index;
        refreshUI();
    }
    public void refreshUI() {
        lblIndex.text = UIUtil.LabelTextBold("场景" + index);
        lblName.text = UIUtil.LabelTextBold(data.talkName);

        // talkState 0 means not played yet; any other value shows review and redo.
        if (data.talkState == 0) {
            //显示第一次玩
            goStart.SetActive(true);
            goReview.SetActive(false);
            goRedo.SetActive(false);
        } else {
            goStart.SetActive(false);
            goReview.SetActive(true);
            goRedo.SetActive(true);
        }

    }
    public void startDown() {
        UmengAnalysis.instance.GameBegin("4");
        //开始游戏
        ParentGameTxyManager.getInstance().talkID = data.talkID;
        ParentScenesManager.getInstance().gotoScene(ParentScenesManager.Scene_GameTxy);
    }
    public void reviewDown() {
        // The reply is handled by the list page's GAME_RESULT_REVIEW listener, which opens the
        // result scene.
        NetTest.getLastGameResults(ParentTrainingManager.getInstance().CurrentTraining.CurrentGame.gameId,data.talkID);
    }
    public void redoDown() {
        UmengAnalysis.instance.GameBegin("4");

        //开始游戏
        ParentGameTxyManager.getInstance().talkID = data.talkID;
        ParentScenesManager.getInstance().gotoScene(ParentScenesManager.Scene_GameTxy);
    }

}
