/*
 * Shows one task card and lets the user mark it done for today. freshUI picks the card from the
 * static showMode and showCardIndex, then fills in the title, picture, description, star ratings
 * and day counts. It shows either the finish button or the done icon with a back button. Finishing
 * sends the current card's id, and the TASK_FINISH event, like the back button, returns to the
 * task list scene.
 */
using UnityEngine;

public class UIParentTaskCard : MonoBehaviour {
    //0当前任务卡 1领取任务卡 2未领取任务卡
    public static int showMode = 0;
    /// <summary>
    /// Index into newRecevieList, read only when showMode is 1.
    /// </summary>
    public static int showCardIndex;

    public UILabel lblTitle;
    public UISprite sptIcon;
    public UITexture textureIcon;
    public UILabel lblDes;
    public UIValueStar starDifficulty;
    public UIValueStar starIntimacy;
    public UILabel lblLastDays;
    public UILabel lblCompleteDays;
    public UISprite sptFinishIcon;
    public UIButton btnFinish;
    public UIButton btnBack;

    // Use this for initialization
    void Start() {
        UIEventListener.Get(btnFinish.gameObject).onClick = OnOverClick;
        UIEventListener.Get(btnBack.gameObject).onClick = OnBackClick;
        freshUI();
		
        ParentEventManager.Instance.AddEvent(ParentConstData.EventNames.TASK_FINISH, taskFinishReturn);
    }

    // Update is called once per frame
    void Update() {

    }
	
	void OnDestroy(){
		Debug.Log("destroy");
		ParentEventManager.Instance.RemoveEvent(ParentConstData.EventNames.TASK_FINISH, taskFinishReturn);
	}

    public void freshUI() {
        ParentTaskCard taskCard = null;
        // Mode 1 reads the newly received list; 0 and every other value use currentTaskCard.
        if (showMode == 0) {
            taskCard = ParentTaskCardManager.getInstance().currentTaskCard; ;
        }
        else if(showMode == 1){
            taskCard = ParentTaskCardManager.getInstance().newRecevieList.getValueByIndex(showCardIndex); 
        }
        else {
            taskCard =  ParentTaskCardManager.getInstance().currentTaskCard; ;
        }

        lblTitle.text = UIUtil.LabelTextBold(taskCard.taskData.title);
        // An empty picName falls back to a fixed generic texture under taskcard/.
        string picName = taskCard.taskData.picName.Length > 0 ? taskCard.taskData.picName : "任务卡_通用";
        print("picName:" + picName);
        textureIcon.mainTexture = Resources.Load("taskcard/" + picName, typeof(Texture2D)) as Texture2D;
        lblDes.text = taskCard.taskData.des_1;
        // Ratings round half away from zero, so 2.5 shows 3 stars and 2.4 shows 2.
        starDifficulty.setCurrentNum((int)System.Math.Round(taskCard.taskData.difficultyValue, System.MidpointRounding.AwayFromZero));
        starIntimacy.setCurrentNum((int)System.Math.Round(taskCard.taskData.intimacyValue, System.MidpointRounding.AwayFromZero));
        lblLastDays.text = string.Empty + taskCard.insistDays;
        lblCompleteDays.text = string.Empty + taskCard.completeDays;
        // A card done today hides the finish button and offers back instead.
        if (taskCard.isCompleteToday)
        {
            sptFinishIcon.gameObject.SetActive(true);
            btnBack.gameObject.SetActive(true);
            btnFinish.gameObject.SetActive(false);
        }
        else {
            sptFinishIcon.gameObject.SetActive(false);
            btnBack.gameObject.SetActive(false);
            btnFinish.gameObject.SetActive(true);
        }

    }

    /// <summary>
    /// Nothing is sent without a current card; the card is cleared as soon as the request goes out,
    /// before TASK_FINISH returns to the list.
    /// </summary>
    void OnOverClick(GameObject go) {
        if (ParentTaskCardManager.getInstance().currentTaskCard == null) return;
        NetTest.taskFinish(ParentTaskCardManager.getInstance().currentTaskCard.ID);

        ParentTaskCardManager.getInstance().currentTaskCard = null;
    }
    void OnBackClick(GameObject go) {
        ParentScenesManager.getInstance().popStillScene(ParentScenesManager.Scene_TaskList, true);
        ParentScenesManager.getInstance().gotoScene(ParentScenesManager.Scene_TaskList);
    }

    private void taskFinishReturn( string strEvent, string args )
    {
        ParentScenesManager.getInstance().popStillScene(ParentScenesManager.Scene_TaskList, true);
        ParentScenesManager.getInstance().gotoScene(ParentScenesManager.Scene_TaskList);
    }
}
