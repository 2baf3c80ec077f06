/*
 * Runs a question game. init loads CSV rows into a keyed list, draws nine distinct rows at random
 * as the shown sequence and clears the answers. Callers move through that sequence with newItem,
 * nextItem and preItem and record each answer with setProgress. getProgressContent writes the
 * answers into progressStr as "id:choice" entries joined by "|", and initShowItemFromProgress
 * reads that string back to rebuild the shown list in stored order. One shared instance from
 * getInstance holds all of this state, so init or initShowItemFromProgress must run before
 * CurrentItem or the navigation calls.
 */
using System;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// 每一段的内容
/// </summary>
public class ParentGameFmlxItem { 
    public int index;//在显示列表中的位置
    public string id;//游戏index
    public string content;//说话的内容
    public string tipsYes;//选择"是"后下方的文字提示
    public string tipsNo;//选择"否"后下方的文字提示

    /// <summary>
    /// 从配置表初始化一条数据
    /// </summary>
    public void initFromStr(string str) { 
        // Column 0 is the id and column 1 the content; column 2 fills tipsNo and column 3 fills
        // tipsYes. A row with fewer than four comma-separated fields throws
        // IndexOutOfRangeException.
        string[] strs = str.Split(',');
        id = strs[0];
        content = strs[1];
        tipsYes = strs[3];
        tipsNo = strs[2];
    }
}

/// <summary>
/// 父母游戏10分钟该的类型
/// </summary>
public class ParentGameFmlxManager {
    //当前显示到第几条
    public int index;
    /// <summary>
    /// Furthest position reached so far. newItem compares index with it to tell revisiting an
    /// answered item from advancing to a new one.
    /// </summary>
    public int maxIndex;
    //配置的内容列表
    private DictionaryList<string, ParentGameFmlxItem> itemList_all;

    public List<ParentGameFmlxItem> itemList_show;

    //每条的选择列表。其中int 对应数组中的index与list对应
    public DictionaryList<string, int> progressList;
    //进度的string存储
    public string progressStr;

    //结果的内容
    public string resultContent;
    //结果的类型：恭喜您，做了一个：
    public string resultType;
    //总评的星级。包括1星，半星
    public int resultStar;

    //用于存储的静态数据
    static public string[] GAMEDATA = {
        "端菜时却打碎了盘子。,我的孩子就是什么都做不好！,虽然打碎了盘子，但是他知道帮我分担家务了，下次一定能做好！",
        "答应周末收拾自己的房间，可是房间仍然是乱七八糟。,我的孩子总是不遵守诺言,可能有什么事情耽搁了",
        "和同学煲电话粥，聊天,也没啥正经事，浪费时间,沟通感情，孩子人缘还不错",
        "业余时间基本都花在电脑上,这是网络成瘾，浪费时间，损害身体,我们的行为影响了孩子，应该提供更多的业余活动，发掘孩子的兴趣爱好"
    };

    static ParentGameFmlxManager instance = null;

    /// <summary>
    /// 获取自身实例
    /// </summary>
    /// <returns></returns>
    static public ParentGameFmlxManager getInstance() {
        if (instance == null)
        {
            instance = new ParentGameFmlxManager();
        }
        return instance;
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void init() {
        index = 0;
        maxIndex = 0;

        //把所有的item数据加载进来
        itemList_all = new DictionaryList<string, ParentGameFmlxItem>();
        itemList_show = new List<ParentGameFmlxItem>();

        string[] datas = CvsFileUtil.getDataFromCvs("游戏_父母类型");

        for (int i = 0; i < datas.Length; i++)
        {
            ParentGameFmlxItem item = new ParentGameFmlxItem();
            item.initFromStr(datas[i]);

            // Keyed by id, so a repeated id overwrites the earlier row's item but keeps that row's
            // position.
            itemList_all.Add(item.id, item);
        }

        //乱序所有itme并取前9个作为这次游戏里一共出现的item.
        List<int> tempIndex = new List<int>();
        for (int i = 0; i < itemList_all.Length(); i++)
        {
            tempIndex.Add(i);
        }
        List<int> randomIndex = new List<int>();
        for (int i = 0; i < 9; i++)
        {
            // With int arguments UnityEngine.Random.Range excludes the upper bound, so randomPos
            // is a valid position in tempIndex. Removing the drawn entry keeps the nine picks
            // distinct.
            int randomPos = UnityEngine.Random.Range(0, tempIndex.Count);
            randomIndex.Add(tempIndex[randomPos]);
            tempIndex.RemoveAt(randomPos);
        }

        //把这9条数据加入showList里
        for (int i = 0; i < randomIndex.Count; i++) { 
            ParentGameFmlxItem item = itemList_all.getValueByIndex(randomIndex[i]);
            // These are the same objects held in itemList_all, so index is written onto the shared
            // instance.
            item.index = i;
            itemList_show.Add(item);
        }

        //选择完成度的初始化，原来有的保留，原来的数据重置。
        progressList = new DictionaryList<string, int>();
    }

    /// <summary>
    /// 获取到当前需要展示的item
    /// </summary>
    public ParentGameFmlxItem CurrentItem{
        get {
            getLast();
            getLast1();
            // index stays within the list because newItem_core and nextItem only increment under
            // their guards.
            return itemList_show[index];
        }
    }
    /// <summary>
    ///约瑟夫环
    /// </summary>
    /// <returns></returns>
    public int getLast()
    {
        int count = 10;
        List<int> count_list = new List<int>();
        for (int i = 0; i < count; i++)
        {
            count_list.Add(i + 1);
        }
        int index = 1;
        while (count_list.Count > 1)
        {

            if (index % 3 == 0)
            {
                count_list.RemoveAt((index - 1) % count_list.Count);
            }
            index++;
        }
        return count_list[0];

    }

    public int  getLast1()
    {
        return f(50, 3);
     
        
     
    }

    

    private int f(int n, int m)
    {
        int p = 0;
        for (int i = 2; i <= n; i++)
        {
            p = (p + m) % i;

        }
        return p + 1;
     
    }

    /// <summary>
    /// 切换到下一个item
    /// </summary>
    public void newItem() { 
        // Example: answered up to index 3, so maxIndex is 3; the user goes back to 1. newItem sees
        // 1 < 3 and moves to 2 without touching maxIndex. At index 3 it goes through newItem_core
        // and advances both values.
        if(canNext()){
            //如果是已作答的跳转
            nextItem();    
        }
        else{
            //如果是没有作答的跳转
            newItem_core();
        }
    }
    //核心方法，真正的切换下一个item
    private void newItem_core() {
        // At the last item nothing moves, so index and maxIndex both stay inside itemList_show.
        if (!isLastItem())
        {
            index++;
            maxIndex++;
        }
    }
    /// <summary>
    /// 因为已经结束了，所以需要下一个
    /// </summary>
    public void nextItem() {
        if (canNext()) {
            index++;
        }
    }
    /// <summary>
    /// 该方法用于上一题按钮
    /// </summary>
    public void preItem() {
        if (canPre()) {
            index--;
        }
    }

    /// <summary>
    /// 是否可以next
    /// </summary>
    public bool canNext() {
        return (index < maxIndex);
    }
    /// <summary>
    /// 是否可以pre
    /// </summary>
    public bool canPre()
    {
        return !isFirstItem();
    }

    /// <summary>
    /// 是否是第一个数据，用于判断是否可以"上一题"
    /// </summary>
    public bool isFirstItem() {
        if (index <= 0) {
            return true;
        }
        return false; ;
    }
    /// <summary>
    /// 是否是最后一个数据，用于显示"提交"按钮
    /// </summary>
    public bool isLastItem() {
        // With nine shown items this is true from index 8 onward.
        if (index >= (itemList_show.Count-1)) {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 设置当前选择的进度
    /// </summary>
    /// <param name="index"></param>
    /// <param name="choiseNum"></param>
    public void setProgress(string index, int choiseNum) {
        // DictionaryList.Add replaces the choice of an id that was already answered, so a changed
        // answer keeps its original place in the progress string.
        progressList.Add(index, choiseNum);
    }

    /// <summary>
    /// 获取当前的选择列表
    /// </summary>
    public string getProgressContent() {
        string str = string.Empty;
        for (int i = 0; i < progressList.Length(); i++)
        {
            // Example: ids "3" and "7" with choices 1 and 0 build "3:1|7:0|" here, and the trim
            // below turns that into "3:1|7:0".
            str += progressList.keyList[i] + ":" + progressList.getValueByIndex(i) + "|";
        }
        // Drops the trailing "|". With no answers the result stays empty.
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
        // The keyed table is needed to look up ids. init also draws a random sequence, which the
        // next line discards.
        if(itemList_all == null){
            init();
        }
        itemList_show = new List<ParentGameFmlxItem>();
        progressList = new DictionaryList<string, int>();
        // An empty progressStr splits into one empty entry, and that entry has no ":" part, so
        // fields[1] throws.
        string[] entries = progressStr.Split('|');
        for (int i = 0; i < entries.Length; i++)
        {
            // Each entry is "id:choice". An id missing from itemList_all makes getValue throw
            // KeyNotFoundException.
            string[] fields = entries[i].Split(':');
            string id = fields[0];
            int choiseNum = int.Parse(fields[1]);
            //添加item
            itemList_show.Add(itemList_all.getValue(id));
            progressList.Add(id, choiseNum);
        }
    }

    /// <summary>
    /// 获取选择特定情况的数量
    /// </summary>
    public int getChoiseItemNum(int choiseIndex){
        int num =0;
        for (int i = 0; i < progressList.Length(); i++)
        {
            // Counts the answers whose stored choice equals choiseIndex.
            if (progressList.getValueByIndex(i) == choiseIndex) {
                num++;
            }
        }

        return num;
    }

}
