/*
 * Builds the scrollable detail list for the Wtpgs results and handles its three buttons. Start
 * first fills the list, then requests training progress. refreshList creates one row per entry in
 * the manager's itemShowList and stacks the rows downward by their half-heights. It then places
 * the button group directly under the last row. The buttons start the next training game, restart
 * the current game by its ID, or return to the training info scene.
 */
using UnityEngine;

public class UIParentWtpgsResultDetail : MonoBehaviour {

	public GameObject listContentGo;
	public GameObject listItemPrefab;
	public GameObject goDes;
	public GameObject buttonGroup;
	// Use this for initialization
	void Awake () {
	}
	void Start () {
		refreshUI();
		NetTest.getTrainingProgress();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	

	void refreshUI()
	{
		refreshList();

	}

	void refreshList()
	{
		
		// The cursor holds the centre Y of the most recent element, and each step moves it down by
		// half the new height plus half the previous one. Every row is taken as 592 high, so the
		// first row centres at 840 - 296 = 544 and the second at 544 - 592 = -48.
		int anchorY = 840;
		int lastGoHeight = 0;
		int curGoHeight = 0;

		for(int i=0;i<ParentGameWtpgsManager.getInstance().itemShowList.Count;i++)
		{
			ParentGameWtpgsItem itemData = ParentGameWtpgsManager.getInstance().itemShowList[i];
			UIParentWtpgsResultDetailItem item = NGUITools.AddChild(listContentGo,listItemPrefab).GetComponent<UIParentWtpgsResultDetailItem>();
			item.setData(itemData,i+1);
			Vector3 itemPos = item.transform.localPosition;
			curGoHeight = 592;
			anchorY-= curGoHeight/2 + lastGoHeight/2;
			item.transform.localPosition = new Vector3(itemPos.x,anchorY,itemPos.z);
			lastGoHeight = curGoHeight;
		}


		// The button group's height comes from its BoxCollider, so that collider must exist. With
		// a 100-high collider after two rows, it centres at -48 - (50 + 296) = -394. With no rows,
		// lastGoHeight is 0 and it centres at 840 - 50 = 790.
		curGoHeight = (int)buttonGroup.gameObject.GetComponent<BoxCollider>().size.y;
		anchorY-= curGoHeight/2 + lastGoHeight/2;
		Vector3 btnPos = buttonGroup.transform.localPosition;
		buttonGroup.transform.localPosition = new Vector3(btnPos.x,anchorY,btnPos.z);
		lastGoHeight = curGoHeight;
	}

	public void NextDown()
	{
		ParentGameManager.getInstance().startNextGameInTraining();	
	}
	
	public void RedoDown()
	{
		ParentGameManager.getInstance().startGameByID(ParentTrainingManager.getInstance().CurrentTraining.CurrentGame.gameId);
	}
	
	public void ReturnDown()
	{
		ParentScenesManager.getInstance().gotoScene(ParentScenesManager.Scene_TrainingInfo);
	}

}
