/*
 * Runs a rounds-based question game. init loads CSV rows into ParentGameWtpgsItemData keyed by id.
 * It then calls initShowList, which appends one round of ROUND_ITEM_COUNT randomly chosen items
 * built by getItemFromData; a round is hard only after the first round and only when isRoundPass
 * finds enough right answers. Callers step through itemShowList with nextItem and preItem, and
 * each item's choiseAnswer is compared with rightAnswer. getProgressContent serialises
 * "id:choice:difficulty" entries, which initShowItemFromProgress turns back into items. One shared
 * instance from getInstance holds the state.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 文档数据导入的item
/// </summary>
public class ParentGameWtpgsItemData
{
    public int itemId;

    // 情景内容  讨论参与者：孩子  爸爸  妈妈  老师，判断内容：是/否；应该/不应该 ______
    public string[] talkList;
    //简单模式的问题配置   问题咨询/选担 | 讨论参与者|选担参与者|正确答案 一二 （|）
    public string easyQuestionStr;
    //困难模式的问题配置
    public string hardQuestionStr;
    //简单模式的答案解释
    public string easyExplain;
    //困难模式的答案解释
    public string hardExplain;

    public string questionConetnt;
    public string sceneName;

    public void initWithStr(string s) {
         UnityEngine.Debug.Log(s);
         // Columns: id, scene name, easy question config, hard question config, easy explanation,
         // hard explanation, and talk lines split on "|".
         string[] ss = s.Split(',');
         this.itemId = int.Parse(ss[0]);
         this.sceneName = ss[1];
         easyQuestionStr = ss[2];
         hardQuestionStr = ss[3];
         easyExplain = ss[4];
         hardExplain = ss[5];
         talkList = ss[6].Split('|');
         UnityEngine.Debug.Log("...............");
         for (int i = 0; i < talkList.Length; i++) {
             UnityEngine.Debug.Log(talkList[i]);
         }
    }
}

/// <summary>
/// 游戏中的一个item
/// </summary>
public class ParentGameWtpgsItem {
    //题目的编号
    public int itemId;

    // 情景内容  讨论参与者：孩子  爸爸  妈妈  老师，判断内容：是不是出现过的单词/应该还是不应该
    public string[] talkList;

    //问题情景内容
    public string questionConetnt;
    //咨询还是悬单
    public int itemAnswerType;
    //题目难度，取值为1表示简单题，2为困难题
    public int itemDifficulty;

    //左边的答案
    public string answerStr1;
    //右边的答案
    public string answerStr2;
    //正确结果
    public int rightAnswer;
    // 玩家的选择
    public int choiseAnswer;

    //错误解释
    public string explain;
    public string sceneName;

    //该题是否正确
    public bool isChoiseRight {
        get {
            return rightAnswer == choiseAnswer;
        }
    }

    //颠倒字符串 以方便前端判用
    public string rightAnswerStr
    {
        get
        {
            // A rightAnswer of 1 picks the left answer and any other value picks the right one.
            // The code is then mapped to display text.
            string str = rightAnswer == 1 ? answerStr1 : answerStr2;
            return getStrFrom(str);
        }
    }

    public string choiseAnswerStr
    {
        get
        {
            // Uses the same 1-means-left rule as rightAnswerStr.
            string str = choiseAnswer == 1 ? answerStr1 : answerStr2;
            return getStrFrom(str);
        }
    }

    /// <summary>
    /// Maps a one- or two-letter answer code to display text. An unknown code gives an empty
    /// string.
    /// </summary>
    public string getStrFrom(string c) {
        string str = string.Empty;
        if (c == "c")
        {
            str = "孩子";
        }
        else if (c == "m")
        {
            str = "妈妈";
        }
        else if (c == "f")
        {
            str = "爸爸";
        }
        else if (c == "y") {
            str = "是";
        }
        else if (c == "n")
        {
            str = "不是";
        }
        else if (c == "s")
        {
            str = "应该";
        }
        else if (c == "ns") {
            str = "不应该";
        }
        return str;
    }
}

public class ParentGameWtpgsManager
{
    static ParentGameWtpgsManager instance;

    // 每一轮的数量
    public static int ROUND_ITEM_COUNT = 3;

    //聊天记录用作场景补充
    public List<ParentGameWtpgsTalkItem> talkHistoryList;

    //配置的文档内容 总信息 用作构造类型
    public DictionaryList<string, ParentGameWtpgsItemData> itemAllList;

    //生成的持久列表
    public List<ParentGameWtpgsItem> itemShowList;

    //当前的选择中序列
    public int currentIndex;

    private DictionaryList<string, int> progressList;
    //用于保存的进度
    public string progressStr;


    //当前做到了第几轮，标识以控制下一轮题目的难易程度
    public int roundNum;

    
    public static ParentGameWtpgsManager getInstance() { 
        if (instance == null) {
            instance = new ParentGameWtpgsManager();
        }
        return instance;
    }

    /// <summary>
    /// 获取当前的item
    /// </summary>
    public ParentGameWtpgsItem CurrentItem
    {
        get {
            // Throws if currentIndex is outside itemShowList, for example before init has run.
            return itemShowList[currentIndex];
        }
    }

    /// <summary>
    /// 跳转到下一个Item
    /// </summary>
    public void nextItem() {
        if (!isLastItem())
        {
            currentIndex++;
        }
    }
    /// <summary>
    /// 跳转到上一个item
    /// </summary>
    public void preItem() {
        if (!isFirstItem())
        {
            currentIndex--;
        }
    }

    /// <summary>
    /// 是否为第一条
    /// </summary>
    public bool isFirstItem() {
        if (currentIndex <= 0)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 是否为最后一条
    /// </summary>
    public bool isLastItem()
    {
        // True from the final index onward, so nextItem stops there.
        if (currentIndex >= (itemShowList.Count - 1))
        {
            return true;
        }
        return false;
    }

    public void addTalkItemToHistory(ParentGameWtpgsTalkItem item) { 
        // talkHistoryList is created in init, so init must run before this call.
        talkHistoryList.Add(item);
    }

    //1. 初始化
    public void init() {

        //1.根据静态表构造item对应的数据信息，以作为该游戏的生成Item源
        itemAllList = new DictionaryList<string, ParentGameWtpgsItemData>();

        string[] datas = CvsFileUtil.getDataFromCvs("游戏_问题抛给谁");

        for (int i = 0; i < datas.Length; i++)
        {
            ParentGameWtpgsItemData item = new ParentGameWtpgsItemData();
            item.initWithStr(datas[i]);
            // The key is the id as a string, which matches the id text stored in progress strings
            // and looked up in initShowItemFromProgress.
            itemAllList.Add(string.Empty + item.itemId, item);
        }

        //2.初始化随机列表  题库确定  还剩下跳转！
        itemShowList = new List<ParentGameWtpgsItem>();
        //轮数设置为0准备进行初次引导
        roundNum = 0;
        currentIndex = 0;
        // Round and position are reset before the first round is generated, so every play
        // starts easy at its first item.
        initShowList();

        talkHistoryList = new List<ParentGameWtpgsTalkItem>();

        progressList = new DictionaryList<string, int>();
    }

    //2.生成某个难度和数量的题目队列
    public void generateListBy(int difficulty, int length) {

        //生成随机位置
        List<int> randomItems = CommonUtil.getRandomList(itemAllList.Length(), length);

        // Each value in randomItems selects a row by load order. Items are appended, so earlier
        // rounds stay in itemShowList.
        for (int i = 0; i < length; i++)
        {//从原始数据中构建自定义数据结构从而显示游戏面板
            ParentGameWtpgsItem item = getItemFromData(itemAllList.getValueByIndex(randomItems[i]), difficulty);
            itemShowList.Add(item);
        }
    }

    /// <summary>
    /// 通过静态文本配置信息构造一个自定义数据
    /// </summary>
    /// <param name="itemData"></param>
    /// <param name="difficulty"></param>
    /// <returns></returns>
    private ParentGameWtpgsItem getItemFromData(ParentGameWtpgsItemData itemData, int difficulty) { 
        ParentGameWtpgsItem item =new ParentGameWtpgsItem();
        item.itemId = itemData.itemId;
        //对话的内容
        item.talkList = itemData.talkList;
        // 1 selects the easy config and explanation; any other value selects the hard ones.
        item.itemDifficulty = difficulty;

        string questionStr = string.Empty;
        if (difficulty == 1)
        {//easy
            questionStr = itemData.easyQuestionStr;
            item.explain = itemData.easyExplain;
        }
        else {//hard
            questionStr = itemData.hardQuestionStr;
            item.explain = itemData.hardExplain;
        }
        item.sceneName = itemData.sceneName;

        // Config shape is "question|left|right|answer". Example: "Q|c|m|2" gives answers "c" and
        // "m" with rightAnswer 2, and the item becomes type 1. A config with fewer than four parts
        // throws.
        string[] strs = questionStr.Split('|');
        item.questionConetnt = strs[0];
        item.answerStr1 = strs[1];
        item.answerStr2 = strs[2];
        item.rightAnswer = int.Parse(strs[3]);

        // Only the left answer decides the type: person codes give 1, yes/no codes give 2, and
        // anything else gives 3.
        if (item.answerStr1 == "c" || item.answerStr1 == "m" || item.answerStr1 == "f")
        { //“提出咨询”小勾小叉上的对话内容配置为“孩子”“爸爸”“妈妈”时，其含义为“要问哪个人”
            item.itemAnswerType = 1;
        }
        else if (item.answerStr1 == "y" || item.answerStr1 == "n")
        {// “提出悬担”小勾小叉上的对话内容配置为“是”“不是”时，其含义为“这种情况是不是您担心的情境”
            item.itemAnswerType = 2;
        }
        else
        {
            item.itemAnswerType = 3;
        }

        return item;
    }

    /// <summary>
    /// 设置当前选择的进度
    /// </summary>
    /// <param name="index"></param>
    /// <param name="choiseNum"></param>
    public void setProgress(string index, int choiseNum)
    {
        // A repeated item id replaces its choice but keeps its position.
        progressList.Add(index, choiseNum);
    }

    /// <summary>
    /// 获取当前的选择列表
    /// </summary>
    public string getProgressContent()
    {
        string str = string.Empty;
        for (int i = 0; i < itemShowList.Count; i++)
        {
            ParentGameWtpgsItem item = itemShowList[i];
            //id：选择中下标：难度；   如第一题简单：1:1:1|
            str += item.itemId + ":" + item.choiseAnswer + ":" + item.itemDifficulty + "|";
        }
        if (str.Length >= 1)
        {
            str = str.Substring(0, str.Length - 1);
        }
        progressStr = str;

        return str;
    }
    
    /// <summary>
    /// 根据进度缓存来生成item列表
    /// </summary>
    public void initShowItemFromProgress() {
        // init also generates a random first round, which is discarded just below.
        if (itemAllList == null) { 
            init();
        }
        itemShowList = new List<ParentGameWtpgsItem>();
        progressList = new DictionaryList<string, int>();
        //分成四块 id choiseNum     difficulty数据来源于日志数据
        string[] entries = progressStr.Split('|');
        for (int i = 0; i < entries.Length; i++)
        {
            string[] fields = entries[i].Split(':');
            string itemId = fields[0];
            int choiseNum = int.Parse(fields[1]);
            // Each entry needs three ":"-separated integers, or parsing throws.
            int difficulty = int.Parse(fields[2]);
            //添加item
            ParentGameWtpgsItem itemTemp = getItemFromData(itemAllList.getValue(itemId), difficulty);
            // Only the player's choice is restored; everything else comes from getItemFromData.
            itemTemp.choiseAnswer = choiseNum;
            itemShowList.Add(itemTemp);
            progressList.Add(itemId, choiseNum);
        }
    }
    
    /// <summary>
    /// 初始化一轮出题
    /// </summary>
    public void initShowList() {

        // A roundNum of 0 gives an easy first round. After that, difficulty depends on
        // isRoundPass.
        if (this.roundNum == 0) {
            this.generateListBy(1,ROUND_ITEM_COUNT);
        }
        else if (isRoundPass())
        {
            this.generateListBy(2, ROUND_ITEM_COUNT); 
        }
        else
        {
            this.generateListBy(1, ROUND_ITEM_COUNT); 
        }
    }

    /// <summary>
    /// 判断一轮游戏是否全部正确，由数量决定
    /// </summary>
    /// <returns></returns>
    public bool isRoundPass () {
        int rightNum = 0;
        // Checks the second round, indices ROUND_ITEM_COUNT through 2*ROUND_ITEM_COUNT-1. With 3
        // that is items 3 to 5, so at least 6 must be listed.
        for (int i = ParentGameWtpgsManager.ROUND_ITEM_COUNT; i <= ParentGameWtpgsManager.ROUND_ITEM_COUNT * 2 -1; i++) {
            if (this.itemShowList[i].isChoiseRight)
            {
                rightNum++;
            }
        }
        // Passes when at least ROUND_ITEM_COUNT-1 are right, which is 2 of the 3 checked when the
        // count is 3.
        if (rightNum >= (ParentGameWtpgsManager.ROUND_ITEM_COUNT - 1))
        {
            return true;
        }
        return false;
    }

}

/// <summary>
/// 每一段的内容
/// </summary>
public class ParentGameWtpgsTalkItem
{
    public int talkType;//对话类型0，回答类型  1 问题类型
    public string content;//说话的内容
    public int expressionID;//对话的表情编号
}
