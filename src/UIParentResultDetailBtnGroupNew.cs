/*
 * Handles the next, redo and return buttons like UIParentResultDetailBtnGroup but changes no
 * child's visibility on start.
 */
using UnityEngine;
using LitJson;

public class UIParentResultDetailBtnGroupNew : MonoBehaviour {
	
	void Start () {	

	}
	
	void Update () {				
	}
	
	public void NextDown(){
		ParentGameManager.getInstance().startNextGameInTraining();
	}
	public void RedoDown(){
		if(ParentTrainingManager.getInstance().CurrentTraining.CurrentGame.gameId == "4"){
			ParentScenesManager.getInstance().popStillScene(ParentScenesManager.Scene_TrainingInfo,false);
			// The literal "4" equals the current game id inside this branch.
			ParentGameManager.getInstance().gameSerialid = ParentGameManager.getInstance().generateSerialid("4");
			ParentScenesManager.getInstance().gotoScene(ParentScenesManager.Scene_GameTxyList);
		}else{
			ParentGameManager.getInstance().startGameByID(ParentTrainingManager.getInstance().CurrentTraining.CurrentGame.gameId);
		}
	}
	public void ReturnDown(){
		ParentScenesManager.getInstance().gotoScene(ParentScenesManager.Scene_TrainingInfo);
	}
}
