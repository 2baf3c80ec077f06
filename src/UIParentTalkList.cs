/*
 * Fills the talk list once on Start from talkTitleList in key order and puts the button group
 * under the last row; two handlers open the training scenes.
 */
using UnityEngine;

public class UIParentTalkList : MonoBehaviour {
    public GameObject listContentGo;
    public GameObject listItemPrefab;

    public GameObject listItemBtnGroupGo;

    // Use this for initialization
    void Start() {
        refreshList();
	
    }

    // Update is called once per frame
    void Update() {

    }

    void refreshList() {


		int itemheight=0;
        DictionaryList<int, ParentTalkInfo> talkList = ParentTalkManager.getInstance().talkTitleList;
        for (int i = 0; i < talkList.Length(); i++) {
            int talkId = talkList.keyList[i];
            string talkName = talkList.dictionary[talkId].talkName;

            UIParentTalkListItem listItem = NGUITools.AddChild(listContentGo, listItemPrefab).GetComponent<UIParentTalkListItem>();
            listItem.setContent(i+1, talkId, talkName);
            Vector3 tmpPos = listItem.transform.localPosition;
         // The step is the row sprite's height plus 22, so height 120 gives y 796, 654 and 512.
         // The group then uses the same step, or stays at 796 when there are no rows.
         itemheight =  listItem.GetComponent<UISprite>().height;
		 listItem.transform.localPosition = new Vector3(tmpPos.x, 796 - (itemheight+22)  * i, tmpPos.z);
        }

        Vector3 t = listItemBtnGroupGo.transform.localPosition;
        listItemBtnGroupGo.transform.localPosition = new Vector3(t.x, 796 - (itemheight + 22) * talkList.Length(), t.z);
    }


    public void trainInfoDown() {
        ParentScenesManager.getInstance().gotoScene(ParentScenesManager.Scene_Training);
    }
    public void trainListDown() {
        ParentScenesManager.getInstance().gotoScene(ParentScenesManager.Scene_TrainingInfo);
    }
	
}
