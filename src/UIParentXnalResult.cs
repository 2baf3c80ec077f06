using UnityEngine;

/// <summary>
/// Score screen for Xnal. Awake rebuilds the displayed items from progress before Start sends the
/// progress request and fills the score and result text. At difficulty 1, only Next is shown, and
/// it raises the difficulty and reopens the game scene. Otherwise only Detail is shown, and Next
/// either advances the day progress or starts the next training game.
/// </summary>
public class UIParentXnalResult : MonoBehaviour {

	public UILabel lblContent;
	public UILabel lblScore;
	public UIButton btnNext;
	public UIButton btnDetail;


	void Awake()
	{
		ParentGameXnalManager.getInstance ().initShowItemFromProgress ();
	}

	void Start () {
		NetTest.getTrainingProgress ();
		refreshUI ();
	}
	
	void Update () {
	}

	void refreshUI()
	{

		lblScore.text = UIUtil.LabelTextBold(""+ParentGameXnalManager.getInstance().resultScore);
		lblContent.text = UIUtil.LabelTextBold(ParentGameXnalManager.getInstance().resultContent);
		if (ParentGameXnalManager.getInstance().difficulty == 1) {
			btnNext.gameObject.SetActive(true);
			btnDetail.gameObject.SetActive(false);
		}else{
			btnNext.gameObject.SetActive(false);
			btnDetail.gameObject.SetActive(true);
		}
	}

	public void btnNextDown()
	{
		if (ParentGameXnalManager.getInstance ().difficulty == 1) {
			ParentGameXnalManager.getInstance ().difficulty ++;
			ParentScenesManager.getInstance ().gotoScene(ParentScenesManager.Scene_GameXnal);
		}else {
			// Inside a day progress run, the next step comes from the day progress manager instead
			// of the training's game order.
			if(ParentDayProgressManager.getInstance().isInDayProgress)
			{
				ParentDayProgressManager.getInstance().nextProgress();
			}else{
				ParentGameManager.getInstance ().startNextGameInTraining ();
			}
		}
	}

	public void btnDetailDown()
	{
		ParentScenesManager.getInstance ().gotoScene (ParentScenesManager.Scene_GameXnalResultDetail);
	}


}
