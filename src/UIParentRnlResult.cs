/*
 * Shows the score and description held by ParentGameRnlManager, and sends the next button either
 * to the day's next step or to the training info scene.
 */
using UnityEngine;

public class UIParentRnlResult : MonoBehaviour {
    public UILabel lblScore;      //得分
    public UILabel lblContent;    //结果描述语
    // Use this for initialization
    void Awake() {
    }
    void Start() {
        //请求服务器获取闯关大概结果
        NetTest.getTrainingProgress();

        // Runs right after the request is sent and shows values already stored in the manager.
        refreshUI();
    }
    // Update is called once per frame
    void Update() {
    }
    private void refreshUI() {
        lblScore.text = "" + ParentGameRnlManager.getInstance().resultScore;
        lblContent.text = ParentGameRnlManager.getInstance().resultContent;
    }
    public void btnNextDown() {
        if (ParentDayProgressManager.getInstance().isInDayProgress) {
            ParentDayProgressManager.getInstance().nextProgress();
        } else {
            ParentScenesManager.getInstance().gotoScene(ParentScenesManager.Scene_TrainingInfo);
        }
    }
}
