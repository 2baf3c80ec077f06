/*
 * Shows the conversation result stored in ParentGameTxyManager, links to a detail page, and sends
 * the next button to the day's next step or to the next game in the training.
 */
using UnityEngine;

public class UIParentTxyResult : MonoBehaviour {
    public UISprite sptScore;     //得分
    public UILabel lblContent;    //结果描述语
    // Use this for initialization
    void Awake() {
    }
    void Start() {
        //请求服务器获取闯关大概结果
        NetTest.getTrainingProgress();

        refreshUI();
    }
    // Update is called once per frame
    void Update() {
    }
    private void refreshUI() {
        // resultScore is a string used directly as the sprite name.
        sptScore.spriteName = ParentGameTxyManager.getInstance().resultScore;
        lblContent.text = UIUtil.LabelTextBold(ParentGameTxyManager.getInstance().resultStr);
    }
    public void btnDetailDown() {
        ParentScenesManager.getInstance().gotoScene(ParentScenesManager.Scene_GameTxyResultDetail);
    }
    public void btnNextDown() {
        if (ParentDayProgressManager.getInstance().isInDayProgress) {
            ParentDayProgressManager.getInstance().nextProgress();
        } else {
            ParentGameManager.getInstance().startNextGameInTraining();
        }
    }
}
