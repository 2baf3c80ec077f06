/*
 * Lists every displayed questionnaire item with the user's answer, stacks the rows from the top
 * down, then places the button group below the last row; the labels show how many items got answer
 * 1 and answer 2.
 */
using UnityEngine;

public class UIParentFmlxResultDetail : MonoBehaviour {

	public GameObject listContentGo;
	public GameObject listItemPrefab;
	public UILabel lblYesNum;
	public UILabel lblNoNum;

	public GameObject buttonGroup;

	void Start () {
		refreshUI();
		NetTest.getTrainingProgress();
	}
	
	void Update () {				
	}
	
	private void refreshUI(){

		lblYesNum.text = "" + ParentGameFmlxManager.getInstance().getChoiseItemNum(1);
		lblNoNum.text = "" + ParentGameFmlxManager.getInstance().getChoiseItemNum(2);

		refreshList();
	}

	private void refreshList(){
		// Rows start at y 850 and each next row sits lower by the previous row's height, 550 after
		// an answer of 1 and 858 otherwise; answers 1 then 2 put rows at 850 and 300, and the
		// buttons at 300 - 858 - 70 = -628.
		int rowY = 850;
		int prevRowHeight = 0;

		int liHeight = 0;
		for(int i=0; i<ParentGameFmlxManager.getInstance().itemList_show.Count; i++){
			ParentGameFmlxItem item = ParentGameFmlxManager.getInstance().itemList_show[i];
			// Answer code stored for this item id; anything other than 1 gets the taller layout.
			int selectedIndex = ParentGameFmlxManager.getInstance().progressList.getValue(item.id);

			UIParentFmlxResultDetailItem uiItem = NGUITools.AddChild(listContentGo, listItemPrefab).GetComponent<UIParentFmlxResultDetailItem>();
			uiItem.setData(item, selectedIndex);
			Vector3 pos = uiItem.transform.localPosition;
				rowY = rowY - prevRowHeight;
			
			uiItem.transform.localPosition = new Vector3(pos.x,rowY,pos.z);

			if(selectedIndex == 1){
				liHeight = 550;
			}else{
				liHeight = 858;
			}
			
			prevRowHeight = liHeight;
		}

		// With no items prevRowHeight stays 0, so the buttons land at 850 - 70 = 780.
		rowY = rowY - prevRowHeight - 70;

		Vector3 vec3 = buttonGroup.transform.localPosition;
		buttonGroup.transform.localPosition = new Vector3(vec3.x,rowY,vec3.z);
	}

	public void NextDown(){
		ParentGameManager.getInstance().startNextGameInTraining();
	}
	public void RedoDown(){
		// Restarts whichever game the current training points at.
		ParentGameManager.getInstance().startGameByID(ParentTrainingManager.getInstance().CurrentTraining.CurrentGame.gameId);
	}
	public void ReturnDown(){
		ParentScenesManager.getInstance().gotoScene(ParentScenesManager.Scene_TrainingInfo);
	}
}
