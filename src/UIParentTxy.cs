/*
 * Plays a branching conversation from ParentGameTxyManager's talk tree: a node's lines appear one
 * at a time as chat bubbles, then the parent picks one of its children from answer buttons, and
 * that child node plays next. Awake builds the tree before Start begins the root coroutine. Each
 * pick is stored with setProgress and logged; at a leaf a result button appears after two seconds.
 * Pressing it opens the result scene at once when ParentAppConfig.bAlone is set, or otherwise
 * sends the progress with NetTest.game4Result and waits for the GAME4_RESULT event.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

//谈心越
public class UIParentTxy : MonoBehaviour {

    public UIScrollView svTalk;
    public GameObject childTalkItemPrefab;   //孩子说话prefab
    public GameObject parentTalkItemPrefab;   //家长说话prefab

    public UIButton[] answerTalkBtnList;       //家长说话按钮组件
    public UILabel[] answerTalkLblList;       //家长说话按钮组件的文字组件

    public GameObject bgBig;         //说话框的大背景，用在孩子说话的时候
    public GameObject bgSmall;         //说话框的小背景，用在家长选择回答的时候
    public GameObject answerListGo;    //家长说话的按钮组

    public GameObject btnResult;      //进入答案按钮组件
    public GameObject waitAni;         //等待动画

    public UIParentTxy() {
    }
    void Awake() {
        // Must run before Start, which reads talkTree.rootNode.
        ParentGameTxyManager.getInstance().initTalkManager();
    }

    // Use this for initialization
    void Start() {
        // resultStr is the text the result page later shows; it is emptied at each start.
        ParentGameTxyManager.getInstance().resultStr = String.Empty;
        for (int i = 0; i < answerTalkBtnList.Length; i++) {
            // Each click goes to answerTalkBtnDown, which takes the child index from the last
            // character of the button's name.
            UIButton itemBtn = answerTalkBtnList[i];
            //绑定事件
            UIEventListener.Get(itemBtn.gameObject).onClick = answerTalkBtnDown;
        }

        StartCoroutine(choseNode(ParentGameTxyManager.getInstance().talkTree.rootNode));

        //隐藏下一步按钮
        btnResult.SetActive(false);
        //隐藏等待动作
        waitAni.SetActive(false);
        ParentEventManager.Instance.AddEvent(ParentConstData.EventNames.GAME4_RESULT, talkResultReturn);
    }

    // Update is called once per frame
    void Update() {
    }
    void OnDestroy() {
        Debug.Log("destroy");
        ParentEventManager.Instance.RemoveEvent(ParentConstData.EventNames.GAME4_RESULT, talkResultReturn);
    }
    /// <summary>
    /// 根据当前的节点 显示所有的说话，不是叶子节点时显示家长的回答选项，是叶子节点时显示查看结果按钮
    /// </summary>
    /// <param name="node"></param>
    IEnumerator choseNode(ParentGameTxyTreeNode node) {
        //把家长按钮清空
        for (int i = 0; i < answerTalkLblList.Length; i++) {
            // Disabling the colliders blocks answer taps while lines are playing, so a new
            // choseNode cannot start on top of this one.
            answerTalkLblList[i].gameObject.GetComponentInParent<BoxCollider>().enabled = false;
            answerTalkLblList[i].text = String.Empty;
        }

        //先把背景设置成大背景，
        //假如是根节点的话，也显示大背景
        bgSmall.SetActive(false);
        bgBig.SetActive(true);

        //先隐藏家长的说话选项
        answerListGo.SetActive(false);

        //把说话的区域充满
        Vector4 range = svTalk.GetComponent<UIPanel>().baseClipRegion;
        // y -60 with height 1500 lets the talk area fill the screen while only lines are shown.
        svTalk.GetComponent<UIPanel>().baseClipRegion = new Vector4(range.x, -60, range.z, 1500);
        svTalk.ResetPosition();

        //选择当前节点
        ParentGameTxyManager.getInstance().talkTree.setCurrentNode(node.nodeId);
        //依次说话
        foreach (string talkStr in node.answerTalkList) {
            if (talkStr.Length > 0) {
                //分析话属于谁，家长还是孩子
                string[] strdata = talkStr.Split(new char[] { ':' }, 3);
                int itemType = 0;
                int itemExpression = 0;
                string itemContent = string.Empty;
                // With fewer than three parts or a non-numeric middle part, the text is everything
                // after the first colon and the expression is 0. E.g. "c:hello" gives child, 0,
                // "hello"; "f:2:Hi: there" gives father, 2, "Hi: there"; "m:ok:fine" gives mother,
                // 0, "ok:fine".
                if (strdata.Length < 3 || !Int32.TryParse(strdata[1], out itemExpression)) {
                    itemType = getTalkItemTypeBy(strdata[0]);
                    itemExpression = 0;
                    itemContent = talkStr.Substring(talkStr.IndexOf(':') + 1);
                } else {
                    itemType = getTalkItemTypeBy(strdata[0]);
                    // A three-part line with a numeric middle field: speaker, expression, text.
                    itemExpression = Int32.Parse(strdata[1]);
                    itemContent = strdata[2];
                }

                //添加说话内容
                addTalkItem(itemContent, itemType, itemExpression);

                // Each line holds for 0.1 s per character, e.g. 20 characters wait 2 s; empty
                // lines are skipped with no wait.
                yield return new WaitForSeconds(itemContent.Length * 0.1f);
            }
        }
        // The answer area only opens after the last line and a further 0.75 s pause.
        if (!node.isLeaf) {
            //当不是叶子节点的时候，把说话框变小
            yield return new WaitForSeconds(0.75f);
            bgSmall.SetActive(true);
            bgBig.SetActive(false);

            //显示家长的回答选项
            answerListGo.SetActive(true);

            //把说话的区域缩小
            Vector4 range1 = svTalk.GetComponent<UIPanel>().baseClipRegion;
            // y 190 with height 1000 shrinks the talk area to make room for the answer buttons.
            svTalk.GetComponent<UIPanel>().baseClipRegion = new Vector4(range1.x, 190, range1.z, 1000);
            svTalk.ResetPosition();

            //添加家长
            for (int i = 0; i < ParentGameTxyManager.getInstance().talkTree.currentNodeChildList.Count; i++) {
                // One button per child, in child order; a node with more children than labels runs
                // the index out of range. Buttons past the child count keep the disabled collider
                // and empty text set at the start.
                answerTalkLblList[i].gameObject.GetComponentInParent<BoxCollider>().enabled = true;
                answerTalkLblList[i].text = UIUtil.LabelTextBold(ParentGameTxyManager.getInstance().talkTree.currentNodeChildList[i].answerBtnContent);
               
            }
        } else {
            // A leaf offers no answers, so every label stays empty.
            for (int i = 0; i < answerTalkLblList.Length; i++) {
                answerTalkLblList[i].text = String.Empty;
            }
        }

        //当是叶子节点的时候，就是剧情结束的时候
        if (node.isLeaf) {
            //延迟2秒后显示按钮
            Invoke("showResultButton", 2.0f);
        }
    }

    /// <summary>
    /// 反回说话的类型 0 child   1 father 2 mother
    /// </summary>
    /// <param name="s"></param>
    /// <returns></returns>
    public int getTalkItemTypeBy(string s) {
        // Any string other than c, f or m also yields 0.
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
        //隐藏等待动作
        waitAni.SetActive(false);
        ParentGameTxyTalkItem talkItem = new ParentGameTxyTalkItem();
        talkItem.talkType = _type;
        talkItem.content = _content;
        talkItem.expressionID = _expressionID;
        ParentGameTxyManager.getInstance().addTalkItem(talkItem);

        // Type 0 uses the child bubble prefab; father and mother share the parent prefab.
        UITxyTalkItem itemTalk = NGUITools.AddChild(svTalk.gameObject, talkItem.talkType == 0 ? childTalkItemPrefab : parentTalkItemPrefab).GetComponent<UITxyTalkItem>();
        itemTalk.talkData = talkItem;

        Vector3 oldPosition = itemTalk.transform.localPosition;
        // The count already includes the new item, so the first bubble sits at y -200, the second
        // at -400, each 200 below the last.
        itemTalk.transform.localPosition = new Vector3(oldPosition.x, -200 * ParentGameTxyManager.getInstance().talkItemList.Count, oldPosition.z);

        // Half a second later the wait animation appears, until the next addTalkItem or
        // showResultButton hides it again.
        svTalk.ResetPosition();

        //显示等待动画
        Invoke("showWaitAni", 0.5f);
    }
    /// <summary>
    /// 显示等待动画
    /// </summary>
    public void showWaitAni() {
        waitAni.SetActive(true);
    }

    /// <summary>
    /// 当家长选择的回答的时候
    /// </summary>
    /// <param name="go"></param>
    public void answerTalkBtnDown(GameObject go) {
        print(go.gameObject.name);
        // E.g. a name ending in 1 picks currentNodeChildList[1]; only a single final digit is
        // read.
        int index = Int32.Parse(go.gameObject.name.Substring((go.gameObject.name.Length - 1)));

        ParentGameTxyTreeNode node = ParentGameTxyManager.getInstance().talkTree.currentNodeChildList[index];
        //设置进度
        ParentGameTxyManager.getInstance().setProgress(node.nodeId);

        //记录日志
        ParentGameTxyManager.getInstance().serverRecordLog(node.nodeId);
        //判断是否是叶子节点
        if (node.isLeaf) {
            print("当前已经是叶子节点拉！！！");
            // The chosen child's lines play next; choseNode itself shows the result button when
            // that child is a leaf.
            StartCoroutine(choseNode(ParentGameTxyManager.getInstance().talkTree.currentNodeChildList[index]));
        } else {
            StartCoroutine(choseNode(ParentGameTxyManager.getInstance().talkTree.currentNodeChildList[index]));
        }
    }
    /// <summary>
    /// 显示查看结果按钮
    /// </summary>
    public void showResultButton() {
        //把内容区域往下移动
        Vector4 range = svTalk.GetComponent<UIPanel>().baseClipRegion;
        // y -2 with height 1378 gives the talk area the space above the result button.
        svTalk.GetComponent<UIPanel>().baseClipRegion = new Vector4(range.x, -2, range.z, 1378);
        svTalk.ResetPosition();

        btnResult.SetActive(true);
        //隐藏等待动作
        waitAni.SetActive(false);
    }

    /// <summary>
    /// 谈心越玩完了，就可以查看结果了
    /// </summary>
    public void talkOver() {
        // In standalone mode nothing is sent; otherwise the scene changes only when GAME4_RESULT
        // reaches talkResultReturn.
        if (ParentAppConfig.bAlone) {
            ParentScenesManager.getInstance().gotoScene(ParentScenesManager.Scene_GameTxyResult);
        } else {
            // isFirstTime true is sent as "0", false as "1".
            string isFirstTime = ParentTrainingManager.getInstance().CurrentTraining.CurrentGame.isFirstTime ? "0" : "1";
            NetTest.game4Result(ParentGameTxyManager.getInstance().getProgressContent(), isFirstTime);
        }
    }

    IEnumerator wait(float time) {
        yield return new WaitForSeconds(time);
        print("...");
    }

    /// <summary>
    /// 当确定结果按钮按下
    /// </summary>
    public void resultDown() {
        talkOver();
    }
    private void talkResultReturn(string strEvent, string args) {
        ParentScenesManager.getInstance().gotoScene(ParentScenesManager.Scene_GameTxyResult);
    }
}
