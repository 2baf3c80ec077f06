/*
 * Shows a pass or fail title and comment for the question game, judged by
 * ParentGameWtpgsManager.isRoundPass, and routes onward to the detail page or the next step.
 */
using UnityEngine;

public class UIParentWtpgsResult : MonoBehaviour {
    public UISprite sptTitle;       //标题
    public UISprite sptContent;     //内容
    /// <summary>
    /// Runs in Awake, so the manager's show list is built before Start's refreshUI reads the round
    /// result.
    /// </summary>
    void Awake() {
        //读取配置跳转错误的显示项目
        ParentGameWtpgsManager.getInstance().initShowItemFromProgress();
    }
    // Use this for initialization
	void Start () {
        NetTest.getTrainingProgress();
        refreshUI();
	}
	
	// Update is called once per frame
	void Update () {
	}
    private void refreshUI() {
        if (ParentGameWtpgsManager.getInstance().isRoundPass()) {
            sptTitle.spriteName = "通过";
            sptContent.spriteName = "通过评语文字";
            // MakePixelPerfect resizes the content sprite to the pixel size of the image just set.
            sptContent.MakePixelPerfect();
        } else {
            sptTitle.spriteName = "失败";
            sptContent.spriteName = "失败评语文字";
            sptContent.MakePixelPerfect();
        }
    }
    public void showDetail() {
        ParentScenesManager.getInstance().gotoScene(ParentScenesManager.Scene_GameWtpgsResultDetail);
    }
    public void nextBtnDown() {
        print("nextBtnDown...");
        if (ParentDayProgressManager.getInstance().isInDayProgress) {
            ParentDayProgressManager.getInstance().nextProgress();
        } else {
            ParentGameManager.getInstance().startNextGameInTraining();
        }
    }
}
