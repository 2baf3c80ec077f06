/*
 * Lists the conversation scenes in ParentGameTxyManager.talkInfoList, one UIParentTxyListItem per
 * scene, with a button group placed below the last row. Start asks the server for the list with
 * NetTest.getTxySceneList, draws whatever is already stored, and redraws when the GAME4_SCENELIST
 * event arrives. A GAME_RESULT_REVIEW event, which follows a row's review request, opens the
 * result scene.
 */
using UnityEngine;

public class UIParentTxyList : MonoBehaviour {
    public GameObject listContentGo;     //列表的父GO
    public GameObject listItemPrefab;    //列表item
    public GameObject buttonGroupGo;

    void Awake() {
        print("txyList awake...");
        print("txyList awake...end");
    }

    // Use this for initialization
    void Start() {
        NetTest.getTxySceneList();
        refreshList();

        ParentEventManager.Instance.AddEvent(ParentConstData.EventNames.GAME4_SCENELIST, gameListReturn);
        ParentEventManager.Instance.AddEvent(ParentConstData.EventNames.GAME_RESULT_REVIEW, gameResultReturn);
    }
    void OnDestroy() {
        Debug.Log("destroy");
        ParentEventManager.Instance.RemoveEvent(ParentConstData.EventNames.GAME4_SCENELIST, gameListReturn);
        ParentEventManager.Instance.RemoveEvent(ParentConstData.EventNames.GAME_RESULT_REVIEW, gameResultReturn);
    }
    // Update is called once per frame
    void Update() {
    }

    private void refreshList() {
        //清空列表
        cleanList();
        //根据场景数据重新生成列表
        int height = 0;
        // When the list is null the old rows are still removed but the button group is not moved.
        if (ParentGameTxyManager.getInstance().talkInfoList != null) {
            DictionaryList<string, ParentGameTxyTalkInfo> talkInfoList = ParentGameTxyManager.getInstance().talkInfoList;
            for (int i = 0; i < talkInfoList.Length(); i++) {
                string key = talkInfoList.keyList[i];
                UIParentTxyListItem item = NGUITools.AddChild(listContentGo, listItemPrefab).GetComponent<UIParentTxyListItem>();
                item.setData(talkInfoList.dictionary[key], i + 1);
                Vector3 oldPosition = item.transform.localPosition;

                // Rows step down from y 1280 by the row height plus a 22-unit gap; with height 150
                // they sit at 1280, 1108 and 936.
                height = item.GetComponent<UISprite>().height;
                //新的位置
                item.transform.localPosition = new Vector3(oldPosition.x, 1280 - (item.GetComponent<UISprite>().height + 22) * i, oldPosition.z);
            }


            //游戏的说明位置按场景的数量进行移动
            Vector3 oldpos = buttonGroupGo.transform.localPosition;
            // The group takes the slot after the last row, using the last row's height; with three
            // 150-high rows it lands at 764, and with none at 1280.
            buttonGroupGo.transform.localPosition = new Vector3(oldpos.x, 1280 - (height + 22) * talkInfoList.Length(), oldpos.z);
        }
    }
    private void cleanList() {
        UIParentTxyListItem[] allItems = listContentGo.GetComponentsInChildren<UIParentTxyListItem>();
        foreach (UIParentTxyListItem item in allItems) {
            Destroy(item.gameObject);
        }
    }

    private void gameListReturn(string strEvent, string args) {
        refreshList();
    }
    private void gameResultReturn(string strEvent, string args) {
        ParentScenesManager.getInstance().gotoScene(ParentScenesManager.Scene_GameTxyResult);
    }
    //回到训练详情
    public void trainInfoDown() {
        ParentScenesManager.getInstance().gotoScene(ParentScenesManager.Scene_Training);
    }
    //回到训练list
    public void trainListDown() {
        ParentScenesManager.getInstance().gotoScene(ParentScenesManager.Scene_TrainingInfo);
    }
}
