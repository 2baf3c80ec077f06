/*
 * Sets up the button group shown under a result detail and handles its three buttons. Start shows
 * either the gameStateStart or the gameStateOver child and always hides gameTrainingLast. RedoDown
 * replays the current game, routing game id 4 through its list scene.
 */
using UnityEngine;
using LitJson;

public class UIParentResultDetailBtnGroup : MonoBehaviour {
	
	void Start () {	
		refreshUI();
	}
	
	void Update () {				
	}

	private void refreshUI(){
		// Start buttons show only while the game is in Start state and more games follow; on the
		// training's last game, or in any other state, the over buttons show. With 5 games, index
		// 4 or above counts as last.
		if(ParentTrainingManager.getInstance().CurrentTraining.CurrentGame.gameState == GameState.Start){
			if(ParentTrainingManager.getInstance().CurrentTraining.CurrentGame.gameIndex >= ParentTrainingManager.getInstance().CurrentTraining.gameList.Length()-1){
				// FindChild looks only at direct children by name; a missing child returns null
				// and the gameObject access throws.
				transform.FindChild("gameStateStart").gameObject.SetActive(false);
				transform.FindChild("gameStateOver").gameObject.SetActive(true);
				transform.FindChild("gameTrainingLast").gameObject.SetActive(false);
			}else{
				transform.FindChild("gameStateStart").gameObject.SetActive(true);
				transform.FindChild("gameStateOver").gameObject.SetActive(false);
				transform.FindChild("gameTrainingLast").gameObject.SetActive(false);
			}
		}else{
			transform.FindChild("gameStateStart").gameObject.SetActive(false);
			transform.FindChild("gameStateOver").gameObject.SetActive(true);
			transform.FindChild("gameTrainingLast").gameObject.SetActive(false);
		}			
	}

	public void NextDown(){
		ParentGameManager.getInstance().startNextGameInTraining();
	}
	public void RedoDown(){
		// Game 4 is not restarted through startGameByID: the scene stack is popped back to
		// training info, a new serial id is generated for the game, and its list scene opens.
		if(ParentTrainingManager.getInstance().CurrentTraining.CurrentGame.gameId == "4"){
			ParentScenesManager.getInstance().popStillScene(ParentScenesManager.Scene_TrainingInfo,false);
			ParentGameManager.getInstance().gameSerialid = ParentGameManager.getInstance().generateSerialid(ParentTrainingManager.getInstance().CurrentTraining.CurrentGame.gameId);
			ParentScenesManager.getInstance().gotoScene(ParentScenesManager.Scene_GameTxyList);
		}else{
			ParentGameManager.getInstance().startGameByID(ParentTrainingManager.getInstance().CurrentTraining.CurrentGame.gameId);
		}
	}
	public void ReturnDown(){
		ParentScenesManager.getInstance().gotoScene(ParentScenesManager.Scene_TrainingInfo);
	}
}
