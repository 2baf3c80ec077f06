/*
 * Models a two-mode game. getInstance builds the single manager and loads a CSV table of easy-mode
 * question details keyed by id. initList then reads server JSON: easy items take their details
 * from that table by id, and for hard items bEnable is true on completed ones and on the first
 * uncompleted one only. nextEasyMode moves currentItem to the following easy item and wraps to the
 * start, so currentItem must be set before it is called.
 */
using System;

/// <summary>
/// 家长游戏——“挂上保鲁卡”里的Item
/// </summary>
public class ParentGameGsblItem
{
    public string id;
    public string name;//游戏名称标题
    public int status;//是否已完成
    public bool bEnable;//是否可选
    public int index;//在列表中的位置index

}

/// <summary>
/// 简易模式
/// </summary>
public class ParentGameGsblItemEasy : ParentGameGsblItem{

    public ParentGameGsblItemEasyInfo info;

    //玩家选择的答案
    public int selectedIndex;

    public bool IsRight{
        get {
            // Needs info to be set. The answer counts as right only when selectedIndex equals the
            // table's rightChoice.
            return (selectedIndex == info.rightChoice);
        }
    }

    public string result { 
        get{
            // analyse1 is the explanation for a right answer and analyse2 the one for a wrong
            // answer.
            if (IsRight) {
                return info.analyse1;
            }
            return info.analyse2;
        }
    }

}

/// <summary>
/// 简易模式的题目详细信息
/// </summary>
public class ParentGameGsblItemEasyInfo { 
    public string id;
    public string name;
    public string des;
    public string choice1;
    public string choice2;
    public int rightChoice;//真确的选择
    public string analyse1;//结果解释1
    public string analyse2;//结果解释2

    public void initWithStr(string s) {
        UnityEngine.Debug.Log(s);
        // Expects eight comma-separated columns, with column 5 an integer. A missing column throws
        // IndexOutOfRangeException and a non-numeric rightChoice throws FormatException.
        string[] ss = s.Split(',');
        id = ss[0];
        name = ss[1];
        des = ss[2];
        choice1 = ss[3];
        choice2 = ss[4];
        rightChoice = int.Parse(ss[5]);
        analyse1 = ss[6];
        analyse2 = ss[7];
    }
}

/// <summary>
/// 进阶模式
/// </summary>
public class ParentGameGsblItemHard : ParentGameGsblItem
{
    public string des;//描述
    public string userRecordUrl;//用户本次回答的录像
    public string userRecordID;//用户录制视频的ID
    public bool isRecordvalid;//用户视频是否有效
    public string maleRecordUrl;//男性的录像
    public string femaleRecordUrl;//女性的录像
}

/// <summary>
/// “挂上保鲁卡”游戏的管理类
/// </summary>
public class ParentGameGsblManager
{
    private static ParentGameGsblManager instance;
    //简易模式基本信息 不变
    public DictionaryList<string, ParentGameGsblItemEasyInfo> easyInfoList;
    // 简易模式情景信息
    public DictionaryList<string, ParentGameGsblItemEasy> easyModeList;
    // 难度模式
    public DictionaryList<string, ParentGameGsblItemHard> hardModeList;

    public int currentIndex;//当前在简易模式中的index

    //总的出现过得item！！！因为有上一题，下一题，所以需要记录一下上一题的item，所以需要一个总的列表。
    public ParentGameGsblItem currentItem;

    public bool isFirstIn;

    public static ParentGameGsblManager getInstance() {
        if (instance == null) { 
            instance = new ParentGameGsblManager();
            // init runs only when the instance is first created, so the CSV table is loaded once
            // for all callers.
            instance.init();
        }
        return instance;
    }

    private void init() {
        initEasyInfoList();
    }

    //  简易模式情景表  生成静态事件信息
    private void initEasyInfoList() { 
        easyInfoList = new DictionaryList<string, ParentGameGsblItemEasyInfo>();

        string[] datas = CvsFileUtil.getDataFromCvs("PCG_GAME_7_CONTENT");

        for (int i = 0; i < datas.Length; i++)
        {
            ParentGameGsblItemEasyInfo item = new ParentGameGsblItemEasyInfo();
            item.initWithStr(datas[i]);
            easyInfoList.Add(item.id, item);
        }

    }

    //  初始化情境列表
    public void initList(LitJson.JsonData data) {
        easyModeList = new DictionaryList<string, ParentGameGsblItemEasy>();
        hardModeList = new DictionaryList<string, ParentGameGsblItemHard>();

        LitJson.JsonData easyData = data["easyMode"];
        LitJson.JsonData hardData = data["difficultyMode"];
        for (int i = 0; i < easyData.Count; i++)
        {
            LitJson.JsonData itemData = easyData[i];
            ParentGameGsblItemEasy item = new ParentGameGsblItemEasy();
            item.id = itemData["id"].ToString();
            item.name = itemData["name"].ToString();
            item.status = int.Parse(itemData["status"].ToString());
            //情境的详细信息由静态表里里读取
            item.info = easyInfoList.getValue(item.id);
            item.bEnable = true;
            item.index = i;
            easyModeList.Add(item.id, item);

        }

        // Example: statuses 1,0,1,0 give bEnable true,true,true,false. Completed items are
        // enabled, the first 0 is enabled and clears the flag, and any later 0 is disabled.
        bool bIsFirstNotCompleted = true;
        for (int i = 0; i < hardData.Count; i++)
        {
            LitJson.JsonData itemData = hardData[i];
            ParentGameGsblItemHard item = new ParentGameGsblItemHard();
            item.id = itemData["id"].ToString();
            item.name = itemData["name"].ToString();
            item.des = itemData["description"].ToString();
            // When the field reads as null the result is an empty string, and ToString is not
            // called on null.
            item.userRecordUrl = itemData["userRecordUrl"] == null ? string.Empty : itemData["userRecordUrl"].ToString();
            item.userRecordID = itemData["videoid"] == null ? string.Empty : itemData["videoid"].ToString();
            // Only the exact string "1" marks the recording as valid.
            item.isRecordvalid = itemData["isValid"].ToString() == "1" ? true : false;
            item.maleRecordUrl = itemData["maleRecordUrl"].ToString();
            item.femaleRecordUrl = itemData["femaleRecordUrl"].ToString();
            item.status = int.Parse(itemData["status"].ToString());
            item.index = i;
            if (item.status == 1) {
                item.bEnable = true;
            }
            else
            {
                if (bIsFirstNotCompleted)
                {
                    item.bEnable = true;
                }
                else {
                    item.bEnable = false;
                }
                bIsFirstNotCompleted = false;
            }
            hardModeList.Add(item.id, item);

        }
    }

    //通关一题  解锁下一题
    public void nextEasyMode() {
        // The step starts from currentItem.index, not from the stored currentIndex. Example: with
        // 5 easy items and current index 4, 5 reaches Length and wraps to 0.
        currentIndex = currentItem.index;
        currentIndex++;
        if (currentIndex >= easyModeList.Length())
        {
            currentIndex = 0;
        }
        currentItem = easyModeList.getValueByIndex(currentIndex);

        UnityEngine.Debug.Log(currentIndex + " " + currentItem.name);
    }



}
