using UnityEngine;
/// <summary>
/// Detail list for the Xnal results. At difficulty 1, a single Next button is placed under the
/// rows. At any other difficulty, the button group with redo and return is placed there. refreshUI
/// picks the target and toggles visibility first, because refreshList positions whichever object
/// currentBtnGo holds. Each entry of itemList_show becomes a row stacked downward by half-heights.
/// Next acts only at difficulty 1, where it raises the difficulty and reopens the game scene.
/// </summary>
public class UIParentXnalResultDetail : MonoBehaviour {
	
	public GameObject listContentGo;
	public GameObject listItemPrefab;
	public GameObject buttonGroup;
	public GameObject btnNext;
	
	private GameObject currentBtnGo;
	// Use this for initialization
	void Awake () {
	}
	void Start () {
		refreshUI();
		NetTest.getTrainingProgress ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
	void refreshUI()
	{
		if (ParentGameXnalManager.getInstance ().difficulty == 1) {
			currentBtnGo = btnNext;
			btnNext.SetActive (true);
			buttonGroup.SetActive (false);			
		} else {
			currentBtnGo = buttonGroup;
			btnNext.SetActive (false);
			buttonGroup.SetActive (true);
		}
		refreshList();
		
	}
	
	void refreshList()
	{
		
		// Every row is taken as 649 high, and integer halving gives 324. So the first row centres
		// at 1364 - 324 = 1040 and the second at 1040 - 648 = 392.
		int anchorY = 1364;
		int lastGoHeight = 0;
		int curGoHeight = 0;
		
		for(int i=0;i<ParentGameXnalManager.getInstance().itemList_show.Count;i++)
		{
			ParentGameXnalItem itemData = ParentGameXnalManager.getInstance().itemList_show[i];
			UIParentXnalResultDetailItem item = NGUITools.AddChild(listContentGo,listItemPrefab).GetComponent<UIParentXnalResultDetailItem>();
			item.setData(itemData,i+1);
			Vector3 itemPos = item.transform.localPosition;
			curGoHeight = 649;
			anchorY-= curGoHeight/2 + lastGoHeight/2;
			item.transform.localPosition = new Vector3(itemPos.x,anchorY,itemPos.z);
			lastGoHeight = curGoHeight;
		}
		
		
		// The height of the chosen button comes from its BoxCollider, which each of the two
		// objects must have. With no rows, lastGoHeight is 0 and only half the button height is
		// subtracted.
		curGoHeight = (int)currentBtnGo.gameObject.GetComponent<BoxCollider>().size.y;
		anchorY-= curGoHeight/2 + lastGoHeight/2;
		Vector3 btnPos = currentBtnGo.transform.localPosition;
		currentBtnGo.transform.localPosition = new Vector3(btnPos.x,anchorY,btnPos.z);
		lastGoHeight = curGoHeight;
	}
	
	public void NextDown()
	{
		// At higher difficulties this button is hidden, and a call then does nothing.
		if (ParentGameXnalManager.getInstance ().difficulty == 1) {
			ParentGameXnalManager.getInstance ().difficulty ++;
			ParentScenesManager.getInstance ().gotoScene(ParentScenesManager.Scene_GameXnal);
		}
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
