/*
 * Plays a sequence of question items from ParentGameWtpgsManager: each item's lines appear as chat
 * bubbles, then the question and one of three answer button groups, picked by itemAnswerType, are
 * shown. Each answer is stored on the item and logged, and the talk is cleared before the next
 * item. After the last item of round 0 the manager rebuilds its list with initShowList and a
 * second round runs; after the last item of a later round the progress goes to
 * NetTest.game2Result, and the GAME2_RESULT event opens the result scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class UIParentWtpgs : MonoBehaviour {
    public UIScrollView svTalk;
    public GameObject childTalkItemPrefab;   //孩子说话prefab
    public GameObject parentTalkItemPrefab;   //家长说话prefab

    public GameObject goButtonType1;          //1型对话按钮组
    public GameObject goButtonType2;         //2型对话按钮组
    public GameObject goButtonType3;         //3型对话按钮组
    public UILabel lblQuestionContent;        //问题内容

    public GameObject goTalkBgSmall;           //说话框的小背景
    public GameObject goTalkBgBig;           //说话框的大背景
    public GameObject waitAni;            //等待动画
    public GameObject goQuestion;            //提问的说话框

    /// <summary>
    /// Set by refreshUI and made visible only at the end of showTalk.
    /// </summary>
    private GameObject currentAnswerGo;        //当前使用的按纽组

    // Use this for initialization
    void Awake() {
        //初始化
        ParentGameWtpgsManager.getInstance().init();
    }
    void Start() {
        refreshUI();
        ParentEventManager.Instance.AddEvent(ParentConstData.EventNames.GAME2_RESULT, gameResultReturn);

    }
    void OnDestroy() {
        Debug.Log("destroy");
        ParentEventManager.Instance.RemoveEvent(ParentConstData.EventNames.GAME2_RESULT, gameResultReturn);
    }
    // Update is called once per frame
    void Update() {
    }
    /// <summary>
    /// 刷新项目
    /// </summary>
    private void refreshUI() {
        // Groups and question are hidden while lines play, so no answer can be given before the
        // talk ends.
        goButtonType1.SetActive(false);
        goButtonType2.SetActive(false);
        goButtonType3.SetActive(false);
        goQuestion.SetActive(false);

        //选择回答的类型
        switch (ParentGameWtpgsManager.getInstance().CurrentItem.itemAnswerType) {
            // For an itemAnswerType other than 1, 2 or 3, currentAnswerGo keeps the group chosen
            // for the previous item.
            case 1:
                currentAnswerGo = goButtonType1;
                break;
            case 2:
                currentAnswerGo = goButtonType2;
                break;
            case 3:
                currentAnswerGo = goButtonType3;
                break;
        }

        //把说话的区域充满
        goTalkBgSmall.SetActive(false);
        goTalkBgBig.SetActive(true);

        Vector4 range = svTalk.GetComponent<UIPanel>().baseClipRegion;
        // y -35 with height 1600 gives the lines the full screen.
        svTalk.GetComponent<UIPanel>().baseClipRegion = new Vector4(range.x, -35, range.z, 1600);
        svTalk.ResetPosition();

        StartCoroutine(showTalk());

        // The question text is set now but stays hidden until showTalk finishes.
        lblQuestionContent.text = UIUtil.LabelTextBold(ParentGameWtpgsManager.getInstance().CurrentItem.questionConetnt);

        refreshAnswer();
    }

    //刷新答案
    private void refreshAnswer() {
        //第一种情况，如果正确答案是爸爸//妈妈
        if (ParentGameWtpgsManager.getInstance().CurrentItem.itemAnswerType == 1) {
            // Only type 1 changes its button per item: Btn_Talk_1 shows the mother image when
            // answerStr2 is m and the father image otherwise. Normal and pressed sprites are both
            // set so the image holds across presses.
            GameObject answerBtn = currentAnswerGo.gameObject.transform.Find("Btn_Talk_1").gameObject;
            if (ParentGameWtpgsManager.getInstance().CurrentItem.answerStr2 == "m") {
                answerBtn.GetComponent<UISprite>().spriteName = "选项按钮-妈妈";
                answerBtn.GetComponent<UIButton>().normalSprite = "选项按钮-妈妈";
                answerBtn.GetComponent<UIButton>().pressedSprite = "选项按钮-妈妈-2态";
            } else {
                answerBtn.GetComponent<UISprite>().spriteName = "选项按钮-爸爸";
                answerBtn.GetComponent<UIButton>().normalSprite = "选项按钮-爸爸";
                answerBtn.GetComponent<UIButton>().pressedSprite = "选项按钮-爸爸-2态";
            }
        }
    }
    /// <summary>
    /// 清空说话记录
    /// </summary>
    private void clearTalk() {
        UIWtpgsTalkItem[] allTalkItem = svTalk.gameObject.GetComponentsInChildren<UIWtpgsTalkItem>();
        foreach (UIWtpgsTalkItem item in allTalkItem) {
            // DestroyImmediate removes the old bubbles before refreshUI adds new ones, and
            // clearing the history puts the next item's first bubble back at y -200.
            DestroyImmediate(item.gameObject);
        }
        ParentGameWtpgsManager.getInstance().talkHistoryList.Clear();
    }
    /// <summary>
    /// 显示当前所有说话
    /// </summary>
    /// <returns></returns>
    IEnumerator showTalk() {
        svTalk.ResetPosition();

        int count = 0;
        foreach (string talkStr in ParentGameWtpgsManager.getInstance().CurrentItem.talkList) {
            // count also counts empty lines, so it matches the position in talkList.
            count++;
            print("count:" + count);
            if (talkStr.Length > 0) {
                //分析话属于谁，家长还是孩子
                string[] strdata = talkStr.Split(new char[] { ':' }, 3);
                int itemType = 0;
                int itemExpression = 0;
                string itemContent = string.Empty;
                // Lines read speaker:expression:text, or speaker:text with expression 0; e.g.
                // "c:3:Hi" gives child, 3, "Hi" and "f:Hi" gives father, 0, "Hi".
                if (strdata.Length < 3 || !Int32.TryParse(strdata[1], out itemExpression)) {
                    itemType = getTalkItemTypeBy(strdata[0]);
                    itemExpression = 0;
                    itemContent = talkStr.Substring(talkStr.IndexOf(':') + 1);
                } else {
                    itemType = getTalkItemTypeBy(strdata[0]);
                    itemExpression = Int32.Parse(strdata[1]);
                    itemContent = strdata[2];
                }

                //添加说话内容
                addTalkItem(itemContent, itemType, itemExpression);
                //假如后面还有说话
                if (count < ParentGameWtpgsManager.getInstance().CurrentItem.talkList.Length) {
                    // Reached only when lines remain after this one.
                    showWaitAni();
                }
                // 0.19 s per character, e.g. 10 characters hold for 1.9 s.
                yield return new WaitForSeconds(itemContent.Length * 0.19f);
            }
        }
        goTalkBgSmall.SetActive(true);
        goTalkBgBig.SetActive(false);

        //把说话的区域缩小
        Vector4 range = svTalk.GetComponent<UIPanel>().baseClipRegion;
        // y 261 with height 1000 leaves room for the question and answer buttons.
        svTalk.GetComponent<UIPanel>().baseClipRegion = new Vector4(range.x, 261, range.z, 1000);
        svTalk.ResetPosition();

        goQuestion.SetActive(true);
        currentAnswerGo.SetActive(true);
    }
    /// <summary>
    /// 反回说话的类型 0 child   1 father 2 mother
    /// </summary>
    /// <param name="s"></param>
    /// <returns></returns>
    public int getTalkItemTypeBy(string s) {
        int result = 0;
        if (s == "c") {
            result = 0;
        }
        if (s == "f") {
            result = 1;
        }
        if (s == "m") {
            result = 2;
        }
        return result;
    }
    /// <summary>
    /// 添加说话内容
    /// </summary>
    /// <param name="_content"></param>
    public void addTalkItem(string _content, int _type, int _expressionID) {
        ParentGameWtpgsTalkItem talkItem = new ParentGameWtpgsTalkItem();
        talkItem.talkType = _type;
        talkItem.content = _content;
        talkItem.expressionID = _expressionID;
        ParentGameWtpgsManager.getInstance().addTalkItemToHistory(talkItem);

        // Child lines use the child prefab; father and mother share the parent prefab.
        UIWtpgsTalkItem itemTalk = NGUITools.AddChild(svTalk.gameObject, talkItem.talkType == 0 ? childTalkItemPrefab : parentTalkItemPrefab).GetComponent<UIWtpgsTalkItem>();
        itemTalk.talkData = talkItem;

        Vector3 oldPosition = itemTalk.transform.localPosition;
        // The history count already includes the new item, so an item's first bubble lands at y
        // -200, the next at -400.
        itemTalk.transform.localPosition = new Vector3(oldPosition.x, -200 * ParentGameWtpgsManager.getInstance().talkHistoryList.Count, oldPosition.z);

        svTalk.ResetPosition();
    }
    public void showWaitAni() {
    }

    public void answerBtnYesDown() {
        // Yes records choice 1, No records 2.
        answerBtnDown(1);
    }
    public void answerBtnNoDown() {
        answerBtnDown(2);
    }
    public void answerBtnDown(int choiseNum) {
        print("anserBtnDown....");
        // While the result is being sent (the loading overlay shows), another tap does nothing.
        if (UIParentLoading.instance.loadingGo.activeSelf) {
            return;
        }
        // The choice is stored on the current item before logging and before the item changes.
        ParentGameWtpgsManager.getInstance().CurrentItem.choiseAnswer = choiseNum;
        LogRecord.gameRecordLog_2(ParentGameWtpgsManager.getInstance().CurrentItem.itemId, ParentGameWtpgsManager.getInstance().CurrentItem.itemDifficulty, ParentGameWtpgsManager.getInstance().CurrentItem.choiseAnswer);

        //进入下一条，或者如果是最后一项
        if (!ParentGameWtpgsManager.getInstance().isLastItem()) {
            ParentGameWtpgsManager.getInstance().nextItem();
            clearTalk();
            refreshUI();
        } else if (ParentGameWtpgsManager.getInstance().roundNum == 0) {
            // The last item of round 0 starts a second round: the manager rebuilds its list,
            // roundNum becomes 1, and nextItem is called as for any other item.
            ParentGameWtpgsManager.getInstance().initShowList();
            ParentGameWtpgsManager.getInstance().roundNum++;
            ParentGameWtpgsManager.getInstance().nextItem();
            clearTalk();
            refreshUI();
        } else {
            print("提交服务器");
            // The scene changes only when GAME2_RESULT reaches gameResultReturn.
            string content = ParentGameWtpgsManager.getInstance().getProgressContent();
            NetTest.game2Result(content);
        }
    }
    IEnumerator wait(float time) {
        yield return new WaitForSeconds(time);
        print("...");
    }

    private void gameResultReturn(string strEvent, string args) {
        ParentScenesManager.getInstance().gotoScene(ParentScenesManager.Scene_GameWtpgsResult);
    }
}
