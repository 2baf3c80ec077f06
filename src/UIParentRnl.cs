/*
 * Runs an emotion-choice round driven by ParentGameRnlManager: each example shows a title, the
 * player picks an emotion type with toggles, and for a type other than 1 also picks words from a
 * grid of UIParentXnalChoseItem items. Start must collect the toggles and word items before
 * refreshUI, because the clear methods walk those arrays. nextBtnDown checks the answer, stores
 * and logs it through the manager, and then either loads the next example or submits the whole
 * progress with NetTest.game5Result. The reply arrives as the GAME5_RESULT event, whose handler
 * opens the result scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIParentRnl : MonoBehaviour {
    public GameObject emotionWordsRoot;  //存放情绪词的GO
    public GameObject emotionTypeRoot;   //存放情绪类型的GO
    public UILabel lblTitle;       //标题
    public UILabel lblIndex;       //当前的例号
    public GameObject goChoseWord;   //直接选词
    /// <summary>
    /// Filled once by initEmotionWords in hierarchy order; entry i gets the sprite named
    /// EMOTION_WORDS[i].
    /// </summary>
    private UIParentXnalChoseItem[] emotionWordsAllList; //所有的情绪词
    private UIToggle[] emotionTypeList;                  //所有的情绪类型
    void Start() {
        // The manager must be initialised first, since refreshUI reads currentItem and index from
        // it.
        ParentGameRnlManager.getInstance().init();
        initEmotionType();
        initEmotionWords();
        // ItemSelectedCount is static and shared by every word item, so it is reset here and
        // wherever the selections are cleared.
        UIParentXnalChoseItem.ItemSelectedCount = 0;
        refreshUI();
        ParentEventManager.Instance.AddEvent(ParentConstData.EventNames.GAME5_RESULT, gameResultReturn);
    }
    void OnDestroy() {
        Debug.Log("destroy");
        // Removes the handler added in Start, so the event no longer reaches this destroyed
        // component.
        ParentEventManager.Instance.RemoveEvent(ParentConstData.EventNames.GAME5_RESULT, gameResultReturn);
    }
    //根据数据刷新情绪词语
    private void refreshUI() {
        clearEmotionType();
        clearEmotionWords();
        lblTitle.text = ParentGameRnlManager.getInstance().currentItem.title;
        // index is zero-based, so the first example reads 例1.
        lblIndex.text = "例" + (ParentGameRnlManager.getInstance().index + 1);
    }
    //得到所有情绪类型的组件
    private void initEmotionType() {
        emotionTypeList = emotionTypeRoot.GetComponentsInChildren<UIToggle>();
    }
    //清洗情绪类型的选择
    private void clearEmotionType() {
        print("clearEmotionType...emotionTypeList:" + emotionTypeList.Length);
        foreach (UIToggle t in emotionTypeList) {
            print(t.value);
            t.Set(false);
        }
        // The direct word-choice panel stays hidden until a type other than 1 is chosen.
        goChoseWord.SetActive(false);
    }
    //清除情绪词语的选择
    private void clearEmotionWords() {
        UIParentXnalChoseItem.ItemSelectedCount = 0;
        foreach (UIParentXnalChoseItem t in emotionWordsAllList) {
            // Disabled items are skipped by getSelectedWords, so after clearing, the selection is
            // empty.
            t.IsEnable = false;
            t.isSelected = false;
            t.refreshUI();
        }
    }
    //直接选词 启用情绪词语
    public void enableEmotionWords() {
        UIParentXnalChoseItem.ItemSelectedCount = 0;
        foreach (UIParentXnalChoseItem t in emotionWordsAllList) {
            t.IsEnable = true;
            t.isSelected = false;
            // Single mode is switched on here; clearEmotionWords does not switch it off again.
            t.isSingleMode = true;
            t.refreshUI();
        }
    }
    //初始化情绪词语
    private void initEmotionWords() {
        emotionWordsAllList = emotionWordsRoot.GetComponentsInChildren<UIParentXnalChoseItem>();
        for (int i = 0; i < emotionWordsAllList.Length; i++) {
            // EMOTION_WORDS needs at least as many entries as there are word items, and each item
            // needs a child named SpriteTitle, or this throws.
            emotionWordsAllList[i].transform.FindChild("SpriteTitle").GetComponent<UISprite>().spriteName = ParentGameRnlManager.EMOTION_WORDS[i];
        }
    }
    // Update is called once per frame
    void Update() {
    }
    //当情绪类型组件按下时
    public void typeDown(GameObject go) {
        // The type is the last character of the toggle's name, e.g. a name ending in 2 gives 2; a
        // non-digit last character makes int.Parse throw.
        int type = int.Parse(go.name.Substring((go.name.Length - 1), 1));
        print("the selected type is :" + type);
        selectedType(type);
    }
    //当选择了某种类型时
    public void selectedType(int type) {
        // Choosing the type already stored does nothing, so a repeated tap keeps the current
        // words. Type 1 disables and clears the words; any other type shows the word panel and
        // enables every word.
        if (type != ParentGameRnlManager.getInstance().selectedType) {
            ParentGameRnlManager.getInstance().selectedType = type;
            if (type == 1) {
                clearEmotionWords();
            } else {
                goChoseWord.SetActive(true);
                enableEmotionWords();
            }
        }
    }
    //当下一步按钮按下
    public void nextBtnDown() {
        int selectedType = ParentGameRnlManager.getInstance().selectedType;
        // Type 0 means no type has been chosen yet.
        if (selectedType == 0) {
            UIParentComfirm.instance.ShowTips("还没有答题呢！", null);
            return;
        }
        //得到选择的情绪词语id
        List<int> selectedWordsList = getSelectedWords();
        // Only type 2 requires at least one selected word.
        if (selectedType == 2 && selectedWordsList.Count <= 0) {
            UIParentComfirm.instance.ShowTips("请选择具体情绪词语", null);
            print("没有选择");
            return;
        }
        //设置进度
        ParentGameRnlManager.getInstance().setClick(selectedType, selectedWordsList);
        //记录日志
        ParentGameRnlManager.getInstance().serverRecordLog();
        //判断是否结束
        if (ParentGameRnlManager.getInstance().isOver()) {
            print("结束啦，回家收衣服啦....");
            // After submitting, the scene changes only when GAME5_RESULT reaches gameResultReturn.
            string progressContent = ParentGameRnlManager.getInstance().getProgressContent();
            print("结束了，显示结果页面" + progressContent);
            //提交服务器
            NetTest.game5Result(progressContent);
        } else {
            //进入下一个
            ParentGameRnlManager.getInstance().next();
            UIParentXnalChoseItem.ItemSelectedCount = 0;
            refreshUI();
        }
    }
    //得到所有选择的情绪
    public List<int> getSelectedWords() {
        List<int> selectedWordsList = new List<int>();
        foreach (UIParentXnalChoseItem t in emotionWordsAllList) {
            // An item counts only when it is both enabled and selected.
            if (t.IsEnable && t.isSelected) {
                selectedWordsList.Add(t.itemID);
            }
        }
        return selectedWordsList;
    }
    private void gameResultReturn(string strEvent, string args) {
        ParentScenesManager.getInstance().gotoScene(ParentScenesManager.Scene_GameRnlResult);
    }
}
