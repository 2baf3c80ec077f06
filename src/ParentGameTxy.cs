/*
 * Drives a branching dialogue game. The shared manager loads a comment table at construction,
 * keyed by scene id and grade. Talk titles come either from a CSV table or from server JSON.
 * initTalkManager loads the scene table for talkID into a ParentGameTxyTalkTree, whose nodes each
 * list their child node ids; callers walk it with setCurrentNode and record chosen nodes with
 * setProgress. getProgressContent serialises the path as "talkID:node@node", and
 * getShowItemFromProgressStr turns that string back into tree nodes.
 */
using System;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// 某段对话的配置信息
/// </summary>
public class ParentGameTxyTalkInfo {
    public string talkID;//对话id
    public string talkName;//对话名字
    public int talkState;//对话状态 0.可以 1.进行中 2.结束

}

/// <summary>
/// 每一段的内容
/// </summary>
public class ParentGameTxyTalkItem { 
    public int talkType;//对话类型0，回答类型  1 问题类型
    public string content;//说话的内容
    public int expressionID;//对话的表情编号
}


/// <summary>
/// 一段对话的整体管理
/// </summary>
public class ParentGameTxyManager
{
    public DictionaryList<string, ParentGameTxyTalkInfo> talkInfoList;//所有的谈心题目的配置信息（标题）
    public ParentGameTxyTalkTree talkTree;//管理谈心树
    public List<ParentGameTxyTalkItem> talkItemList;//每段对话的文字集合

    //进度
    public string resultStr = string.Empty;//临时存储的结果.缓存当前选择中做了几次选择.

    static ParentGameTxyManager instance;

    List<int> progressList;
    public string progressStr;

    /// <summary>
    /// Static and filled by the constructor, so every instance shares the same comment table.
    /// </summary>
    private static DictionaryList<string, string> resultDetailList;
    //评价的等级， A.满意 B.有进步 C.还需努力
    public string resultScore = "A";
    public string talkID = "1";

    //静态的树状表
    public static string[] treeData;


    /// <summary>
    /// 构造方法
    /// </summary>
    public ParentGameTxyManager(){
        initResultDetailList();
    }

    public static ParentGameTxyManager getInstance(){
        if (instance == null)
        {
            instance = new ParentGameTxyManager();
        }
        return instance;
    }

    /// <summary>
    /// 初始化对话列表文件
    /// </summary>
    public void initTalkInfoList1()
    {
        string[] infoDatas = CvsFileUtil.getDataFromCvs("游戏_听心语_场景标题");

        this.talkInfoList = new DictionaryList<string, ParentGameTxyTalkInfo>();
        for (int i = 0; i < infoDatas.Length; i++)
        {
            // Column 0 is the talk id and column 1 the name. The id is also the lookup key.
            string[] data = infoDatas[i].Split(',');
            ParentGameTxyTalkInfo info = new ParentGameTxyTalkInfo();
            info.talkID = data[0];
            info.talkName = data[1];

            this.talkInfoList.Add(data[0],info);
        }
    }

    /// <summary>
    /// 初始化结果最终评论
    /// </summary>
    public void initResultDetailList() {
        string[] resultInfoData = CvsFileUtil.getDataFromCvs("游戏_听心语_场景_评论");

        resultDetailList = new DictionaryList<string, string>();
        for (int i = 0; i < resultInfoData.Length; i++) {
            string[] data = resultInfoData[i].Split(',');
            // The key joins scene id and grade. Example: row "2,B,text" is stored under "2_B",
            // which getResultDetail rebuilds from talkID "2" and resultScore "B".
            resultDetailList.Add(data[0] + "_" + data[1], data[2]);
        }
    }

    /// <summary>
    /// 获取当前评论
    /// </summary>
    /// <returns></returns>
    public string getResultDetail(){
        // A talkID and grade pair missing from the table throws KeyNotFoundException.
        return resultDetailList.getValue(this.talkID + "_" + this.resultScore);
    }

    /// <summary>
    /// 初始化对话列表文件
    /// </summary>
    public void initTalkInfoList(LitJson.JsonData data)
    {
        string[] infoDatas = CvsFileUtil.getDataFromCvs("游戏_听心语_场景标题");

        this.talkInfoList = new DictionaryList<string, ParentGameTxyTalkInfo>();
        for (int i = 0; i < data.Count; i++)
        {
            LitJson.JsonData jd = data[i];
            ParentGameTxyTalkInfo info = new ParentGameTxyTalkInfo();
            info.talkID = jd["id"].ToString();
            info.talkName = jd["name"].ToString();
            // The status field must parse as an integer, or int.Parse throws FormatException.
            info.talkState = int.Parse(jd["status"].ToString());

            this.talkInfoList.Add(info.talkID, info);
        }
    }

    /// <summary>
    /// 初始化对话管理器
    /// </summary>
    public void initTalkManager() {

        // Starting a scene clears the recorded path. setProgress fails until this has run once.
        progressList = new List<int>();

        this.talkTree = new ParentGameTxyTalkTree();
        // The table name ends with talkID, so talkID must be set before this call.
        ParentGameTxyManager.treeData = CvsFileUtil.getDataFromCvs("游戏_听心语_场景_" + this.talkID);//..读取调配置文件
        this.talkTree.initTree(ParentGameTxyManager.treeData);//..读取配置

        this.talkItemList = new List<ParentGameTxyTalkItem>();
    }

    

    /// <summary>
    /// 增加对话
    /// </summary>
    public void addTalkItem(ParentGameTxyTalkItem item) { 
        talkItemList.Add(item);
    }

    public void setProgress(int nodeID) { 
        progressList.Add(nodeID);
    }

    //上传服务器记录日志
    public void serverRecordLog(int nodeID) {
        // Sends the number of nodes recorded so far together with the node just reached.
        LogRecord.gameRecordLog_4(this.talkID,progressList.Count,nodeID);
    }

    /// <summary>
    /// 获取选择的列表，为存储的json值做准备
    /// </summary>
    public string getProgressContent() {
        string s = string.Empty;
        for (int i = 0; i < progressList.Count; i++)
        {
            // Example: talkID "1" with nodes 0, 3 and 7 gives "1:0@3@7"; with no nodes it gives
            // "1:".
            s += progressList[i] + "@";
        }
        if (s.Length >= 1) {
            s = s.Substring(0, s.Length - 1);
        }
        s = this.talkID + ":" + s;
        progressStr = s;
        return s;
    }

    //根据存储的talkid和选中的列表生成对话内容显示的列表talkItemList
    public List<ParentGameTxyTreeNode> getShowItemFromProgressStr() {

        // The talk in progressStr gives the tree and the comment's talkID, so a review shows its own scene.
        this.talkID = this.progressStr.Split(':')[0];
        this.initTalkManager();
        List<ParentGameTxyTreeNode> showedTreeNodeList = new List<ParentGameTxyTreeNode>();
        // An empty node part, as in "1:", yields no nodes.
        string[] nodes = this.progressStr.Split(':')[1].Split(new char[] { '@' }, StringSplitOptions.RemoveEmptyEntries);
        foreach (string node in nodes) { 
            // Every stored id must exist in the reloaded tree, or getValue throws
            // KeyNotFoundException.
            ParentGameTxyTreeNode nd = this.talkTree.nodelist.getValue(int.Parse(node));
            showedTreeNodeList.Add(nd);
        }
        return showedTreeNodeList;

    }

}





/// <summary>
/// 谈心子游戏里的一棵树，该树由哥哥节点的Node_ID指向各自的子结点。
/// 所有的Node组合到一起【根据Node_ID】成为一张大树
/// </summary>
public class ParentGameTxyTalkTree
{
    //列表用于缓存
    public DictionaryList<int, ParentGameTxyTreeNode> nodelist;

    public ParentGameTxyTreeNode currentNode;//当前结点
    public ParentGameTxyTreeNode rootNode;//根节点
    public List<ParentGameTxyTreeNode> currentNodeChildList;

    /// <summary>
    /// 根据csv的str内容初始化一棵树
    /// </summary>
    public void initTree(string[] dataStr) {

        nodelist = new DictionaryList<int, ParentGameTxyTreeNode>();

        foreach (string s in dataStr) {
            ParentGameTxyTreeNode node = new ParentGameTxyTreeNode();
            node.initNodeWithStr(s);

            nodelist.Add(node.nodeId,node);
        }
        // The table must contain node id 0, which serves as the root. Without it the dictionary
        // lookup throws KeyNotFoundException.
        rootNode = nodelist.dictionary[0];
        currentNode = rootNode;
        currentNodeChildList = getChildListByParent(currentNode);
    }

    public void setCurrentNode(int currentNodeID) {
        // Moving to a node also rebuilds the child list that callers offer as the next choices.
        currentNode = nodelist.dictionary[currentNodeID];
        currentNodeChildList = getChildListByParent(currentNode);
    }

    //获取一个结点子结点集合
    private List<ParentGameTxyTreeNode> getChildListByParent(ParentGameTxyTreeNode parentNode) {
        List<ParentGameTxyTreeNode> childList = new List<ParentGameTxyTreeNode>();
        for (int i =0; i < parentNode.childNodeIDList.Count ;i++){

            // Each listed child id must be a node in the same table, or the dictionary lookup
            // throws.
            ParentGameTxyTreeNode childNode = nodelist.dictionary[parentNode.childNodeIDList[i]];
            childList.Add(childNode);
        }
        return childList;
    }


}
/// <summary>
/// 树的每一个结点
/// </summary>
public class ParentGameTxyTreeNode { 

    public int talkId;//对话编号
    public int nodeId;//结点编号

    //家长端的内容
    private string answerTalkContent;
    public string[] answerTalkList;//....main...双按钮对话
    public string answerBtnContent;//回复的字符串 包含于对应的按钮上
    //孩子端的内容
    public string questionConetnt;

    public int answerExpressionID;//客户端表情编号,也就是控制的视频编号

    //结点是question还是answer
    public int value;//1表示question 0表示answer

    //孩子点击回答后，接下来想对话的选项结点ID
    public List<int> childNodeIDList;

    public bool isRoot {
        get {
            // The root is identified by id 0, matching the lookup in initTree.
            return nodeId == 0;
        }
    }

    public bool isLeaf {
        get {
            // A node with no child ids ends the dialogue branch.
            return childNodeIDList.Count <=0;
        }
    }

    public void initNodeWithStr(string s) {

        UnityEngine.Debug.Log(s);
        // Columns: talk id, node id, button text, talk lines split on "|", question text, child
        // ids split on "|", and node type.
        string[] datas = s.Split(',');
        this.talkId = int.Parse(datas[0]);
        this.nodeId = int.Parse(datas[1]);
        this.answerBtnContent = datas[2];
        this.answerTalkContent = datas[3];
        answerTalkList = this.answerTalkContent.Split('|');

        this.questionConetnt = datas[4];
        
        this.childNodeIDList = handleStrArray(datas[5]);
        this.value = int.Parse(datas[6]);
    }

    //从string[]转化为list<int>
    List<int> handleStrArray(string s) {
        List<int> list = new List<int>();
        // A blank child column gives an empty list, which makes the node a leaf.
        if (s.Trim().Length > 0)
        {
            string[] strs = s.Split('|');
            foreach (string ss in strs) {
                // Each piece must parse as an integer. Example: "3|" splits into "3" and "", and
                // the empty piece throws FormatException.
                list.Add(int.Parse(ss));
            }
        }
        return list;
    }

}
