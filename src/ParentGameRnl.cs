/*
 * Runs a question game where each CSV row becomes an item that stores one emotion type and a list
 * of selected word indices. init loads every row and shows all of them in table order. next
 * advances until the last item, setClick stores the answer on the current item, serverRecordLog
 * sends that answer through LogRecord, and getProgressContent serialises every answer. One shared
 * instance from getInstance holds the state, and init must run before currentItem is read.
 */
using System;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// 每一段的内容
/// </summary>
public class ParentGameRnlItem
{
    public int itemId;
    public string title;//说话的内容
    public int emotionTypeSelectedIndex;//对自己的情空
    
    public List<int> emotionWordsSelectedIndex;//情境词

    /// <summary>
    /// 根据csv中的字符串构造item
    /// </summary>
    public void initFromStr(string s) {
        UnityEngine.Debug.Log(s);
        // Column 0 must parse as an integer id and column 1 is the title. Other columns are
        // ignored.
        string[] ss = s.Split(',');
        itemId = int.Parse(ss[0]);
        title = ss[1];
    }
}

/// <summary>
/// 父母游戏10分钟该的类型
/// </summary>
public class ParentGameRnlManager
{
    static ParentGameRnlManager instance;

    static public string[] EMOTION_WORDS = { "沮丧", "愤怒", "懊恼", "焦虑", "失望", "烦躁", "恼火", "气愤", "郁闷", "绝望", "担忧" };

    //当前从列表中选择的位置
    public int selectedType;
    //当前显示到第几条
    public int index;
    public int maxIndex;
    //配置的内容列表 生成题目
    private List<ParentGameRnlItem> itemList_all;
    //显示的题目 用作游戏题目
    private List<ParentGameRnlItem> itemList_show;

    //用于存储切换item之间的缓存数据
    private DictionaryList<string, string> progressList;

    //结果的内容
    public int resultScore;
    public string resultContent;

    
    public static ParentGameRnlManager getInstance() {
        if (instance == null)
        {
            instance = new ParentGameRnlManager();
        }
        return instance;
    }

    //获取到当前需要展示的item
    public ParentGameRnlItem currentItem
    {
        get
        {
            // Reading this with an empty list, or before init, throws.
            return itemList_show[index];
        }
    }

    public void init() {
        progressList = new DictionaryList<string, string>();

        index = 0;
        //把所有的item数据加载进来
        itemList_all = new List<ParentGameRnlItem>();//.. 题库
        itemList_show = new List<ParentGameRnlItem>();//.. 使用题目
        selectedType = 0;

        string[] datas = CvsFileUtil.getDataFromCvs("游戏_你对孩子的忍耐力有几分");

        for (int i = 0; i < datas.Length; i++)
        {
            ParentGameRnlItem item = new ParentGameRnlItem();
            item.initFromStr(datas[i]);
            itemList_all.Add(item);
        }
        // The shown list holds the same item objects as the full list, in table order.
        initListShow();
        
    }

    /// <summary>
    /// 初始化展示列表的数据。
    /// </summary>
    void initListShow() {
        itemList_show = new List<ParentGameRnlItem>();
        foreach (ParentGameRnlItem item in itemList_all)
        {
            itemList_show.Add(item);
        }
    }

    //跳到下一个题目
    public void next() {
        if (!isLast())
        {
            index++;
            // selectedType is reset only when the index actually advances.
            selectedType = 0;
        }
    }

    /// <summary>
    /// 是否是最后一个数据，用于显示"提交"按钮
    /// </summary>
    public bool isLast()
    {
        if (index >= (itemList_show.Count - 1))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 选择情空和情境词完成
    /// </summary>
    /// <param name="emotionType"></param>
    /// <param name="emotionWords"></param>
    public void setClick(int emotionType , List<int> emotionWords) {
        currentItem.emotionTypeSelectedIndex = emotionType;
        // Stores the caller's list object itself, so any later change the caller makes to that
        // list shows here too.
        currentItem.emotionWordsSelectedIndex = emotionWords;
    }
    
    public void serverRecordLog() {
        string emotionWordTemp = string.Empty;
        string str = string.Empty;
        //(7@情境词的id1_情经词的id2|情经类型编号3)_(7@情境词的id1|情经类型编号1)
        foreach (int i in currentItem.emotionWordsSelectedIndex)
        {
            emotionWordTemp += i + "_";
        }
        if (emotionWordTemp.Length >= 1)
        {
            emotionWordTemp = emotionWordTemp.Substring(0, emotionWordTemp.Length - 1);
        }

        // Type 2 carries its word indices. Example: type 2 with words 1 and 4 gives "2@1_4|",
        // trimmed to "2@1_4"; type 1 gives "1".
        if (currentItem.emotionTypeSelectedIndex == 2)
        {
            str += currentItem.emotionTypeSelectedIndex + "@" + emotionWordTemp + "|";
        }
        else
        {
            str += currentItem.emotionTypeSelectedIndex + "|";
        }

        if (str.Length >= 1)
        {
            str = str.Substring(0, str.Length - 1);
        }

        LogRecord.gameRecordLog_5(currentItem.itemId, str);
    }
    /// <summary>
    /// 游戏是否结束
    /// </summary>
    public bool isOver() {
        if (isLast())
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 获取当前的选择列表
    /// </summary>
    public string getProgressContent()
    {
        string str = string.Empty;
        foreach (ParentGameRnlItem item in itemList_show)
        {
            string emotionWordTemp = string.Empty;
            // Every shown item needs setClick first, because its word list is otherwise unset and
            // foreach fails on it.
            foreach (int i in item.emotionWordsSelectedIndex)
            {
                emotionWordTemp += i + "_";
            }
            if (emotionWordTemp.Length >= 1)
            {
                emotionWordTemp = emotionWordTemp.Substring(0, emotionWordTemp.Length - 1);
            }

            if (item.emotionTypeSelectedIndex == 2)
            {
                // Example: item 5 with type 2 and words 0 and 3, followed by item 6 with type 1,
                // gives "5:2@0_3|6:1" after the final trim.
                str += item.itemId + ":" + item.emotionTypeSelectedIndex + "@" + emotionWordTemp + "|";
            }
            else {
                str += item.itemId + ":" + item.emotionTypeSelectedIndex + "|";
            }
        }
        if (str.Length >= 1)
        {
            str = str.Substring(0, str.Length - 1);
        }
        return str;
    }

}
