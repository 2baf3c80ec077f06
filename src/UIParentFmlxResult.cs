/*
 * Shows the questionnaire outcome. Awake has the manager rebuild its display items from saved
 * progress, then Start requests training progress and draws the result sprite, text and star
 * rating the manager holds.
 */
using UnityEngine;

public class UIParentFmlxResult : MonoBehaviour {

	public UISprite sptType;
	public GameObject degreeGo;
	public UILabel lblContent;
	public GameObject goDetail;

	void Awake () {
		ParentGameFmlxManager.getInstance().initShowItemFromProgress();
	}
	
	void Start () {
		NetTest.getTrainingProgress ();
		refreshUI();
	}
	
	void Update () {				
	}
	
	private void refreshUI(){
		sptType.spriteName = ParentGameFmlxManager.getInstance().resultType;
		sptType.MakePixelPerfect();
		lblContent.text = UIUtil.LabelTextBold(ParentGameFmlxManager.getInstance().resultContent);
		goDetail.SetActive(false);

		setDegree(ParentGameFmlxManager.getInstance().resultStar);
	}

	public void btnDetailDown(){		
		ParentScenesManager.getInstance().gotoScene(ParentScenesManager.Scene_GameFmlxResultDetail);
	}

	public void btnNextDown(){
		// Next continues the day's sequence when one is running, otherwise it moves to the next
		// game of the current training.
		if(ParentDayProgressManager.getInstance().isInDayProgress){			
			ParentDayProgressManager.getInstance().nextProgress();
		}else{
			ParentGameManager.getInstance().startNextGameInTraining();
		}
	}

	public void btnDetailReturn(){
	}

	/// <summary>
	/// Shows the first degree star sprites under degreeGo in hierarchy order and hides the rest;
	/// with 5 stars, degree 3 shows stars 0 to 2, and zero or less hides all.
	/// </summary>
	public void setDegree(int degree){
		UISprite[] star_arr = degreeGo.GetComponentsInChildren<UISprite>();
		for(int i=0; i<star_arr.Length; i++){
			UISprite star_tmp = star_arr[i];
			if(i < degree){
				star_tmp.gameObject.SetActive(true);
			}else{
				star_tmp.gameObject.SetActive(false);
			}
		}
	}
}
