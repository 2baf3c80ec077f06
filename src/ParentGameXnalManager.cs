/*
 * Runs the emotion quiz. init reads every item from a CSV table, sorts the items by difficulty and
 * shows 5 random easy ones followed by 5 random hard ones, and index walks through them. setChoise
 * stores each answer on its item, turning 1-based indexes into EMOTION_TYPE and EMOTION_WORDS
 * strings, and each answer adds to or resets a streak of right answers. getProgressContent saves
 * the answers into progressStr, and initShowItemFromProgress rebuilds the shown list from that
 * string.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 游戏喜怒哀乐原则管理器
/// </summary>
public class ParentGameXnalManager
{

	/// <summary>
	/// Answers point into these arrays by 1-based index, so type 1 is the first of three types and
	/// word 21 is the last word.
	/// </summary>
	public static string[] EMOTION_TYPE = {"正性","中性","负性"};
	//自信	高兴	兴奋		骄傲	期待 	无聊		思考 	平静	同意		怀疑 	埋怨	内疚		自责 	自卑		气馁	沮丧 	孤独	
	//害怕	恐惧	气愤 		担忧
	public static string[] EMOTION_WORDS = {"自信","高兴","兴奋","骄傲","期待","无聊","思考","平静","同意","怀疑","埋怨","内疚","自责","自卑","气馁","沮丧","孤独","害怕","恐惧","气愤","担忧"};
	
	private static ParentGameXnalManager instance;
	
	public int selectedType;
	/// <summary>
	/// startGameXlal in ParentGameManager sets this to 1; the early end in isOver applies only when
	/// it is 2.
	/// </summary>
	public int difficulty = 1;
	public int index;
	public int maxIndex;
	private DictionaryList<string,ParentGameXnalItem> itemList_all;
	private List<ParentGameXnalItem> itemList_all_1;
	private List<ParentGameXnalItem> itemList_all_2;
	public List<ParentGameXnalItem> itemList_show;
	private DictionaryList<string,string> progressList;
	public string progressStr;
	public int continueRightNum = 0;
	
	public int resultScore;
	public string resultContent;
	
	public ParentGameXnalManager ()
	{
	}

    public static ParentGameXnalManager getInstance()
    {
        if (instance == null)
        {
            instance = new ParentGameXnalManager();
        }
        return instance;
    }

	public ParentGameXnalItem currentItem {
		// Reads itemList_show, so init or initShowItemFromProgress must have run first.
		get{ return itemList_show[index]; }
	}
	
	public void init ()
	{
		progressList = new DictionaryList<string, string>();
		index = 0;
		itemList_all = new DictionaryList<string, ParentGameXnalItem> ();
		itemList_all_1 = new List <ParentGameXnalItem>();
		itemList_all_2 = new List <ParentGameXnalItem>();
		itemList_show = new List<ParentGameXnalItem> ();
		continueRightNum = 0;

		//添加原素
		string[] cvsDatas = CvsFileUtil.getDataFromCvs ("游戏_喜怒哀乐知多少");
		foreach (string str in cvsDatas) {
			ParentGameXnalItem item = new ParentGameXnalItem ();
			item.initFromStr (str);

			// Keyed by the id as a string, which matches the ids initShowItemFromProgress reads
			// back out of progressStr.
			itemList_all.Add ("" + item.itemId, item);
			if (item.difficulty == 1) {
				itemList_all_1.Add (item);
			} else {
				itemList_all_2.Add (item);
			}
		}

		//创建显示的物体
		initListShow ();

	}
	
	/// <summary>
	/// 初始化显示的原素 前5个为简单 后5个为困难的
	/// </summary>
	private void initListShow ()
	{
		itemList_show = new List <ParentGameXnalItem>();
		
		List<int> range = null;
		
		// Easy items fill slots 0 to 4 and hard items fill slots 5 to 9, which isFistStepOver
		// relies on by checking index 4.
		range = CommonUtil.getRandomList (itemList_all_1.Count, 5);
		foreach (int num in range) {
			itemList_show.Add (itemList_all_1 [num]);
		}
		
		range = CommonUtil.getRandomList (itemList_all_2.Count, 5);
		foreach (int num in range) {
			itemList_show.Add (itemList_all_2 [num]);
		}

	}

	/// <summary>
	/// 会自动判断是否已全部做完 做完的情况下不执行操作
	/// </summary>
	public void next ()
	{
		if (!isLast ()) {
			index++;
			selectedType = 0;
		}
	}
	
	public bool isLast ()
	{
		// With 10 shown items this is true at index 9, and next does nothing there, so index never
		// passes the end.
		if (index >=itemList_show.Count - 1) {
			return true;
		} else {
			return false;
		}
	}
	
	public bool isFistStepOver ()
	{
		// Index 4 is the last of the five easy items.
		if (index == 4) {
			return true;
		} else {
			return false;
		}
	}
	
	/// <summary>
	/// Three right answers in a row in the hard half end the game early through isOver; any wrong
	/// answer resets the streak.
	/// </summary>
	public void setClick (int emotionType, List<int> emotionWords)
	{
		setChoise(currentItem,emotionType,emotionWords);
		if (currentItem.isSelectedRight) {
			continueRightNum++;
		} else {
			continueRightNum = 0;
		}
	}
	
	public void serverRecordLod (int emotionType,int difficulty, List<int> emotionWords)
	{
		string wordStr = string.Empty;
		foreach (int wordIndex in emotionWords) {
			wordStr = wordStr + wordIndex + "_";
		}
		// Words 3 and 7 give "3_7" once the trailing '_' is cut; an empty list gives an empty
		// string.
		if (wordStr.Length > 0) {
			wordStr = wordStr.Substring (0, wordStr.Length - 1);
		}
		
		// Recorded as "type@words", so type 2 with words 3 and 7 gives "2@3_7".
		LogRecord.gameRecordLog_3(currentItem.itemId,difficulty,emotionType +"@" + wordStr);
	}
	
	private void setChoise (ParentGameXnalItem item, int emotionType, List<int> emotionWords)
	{
		item.emotionTypeSelectedIndex = emotionType;
		item.emotionWordsSelectedIndex = emotionWords;
				
		// Types 1 to 3 map to EMOTION_TYPE[0] to [2], and each word index shifts down by one in
		// the same way.
		item.emotionTypeSelected = EMOTION_TYPE [emotionType - 1];
		
		string[] emotionWordStrs = new string[emotionWords.Count];
		for (int i = 0; i < emotionWords.Count; i++) {
			emotionWordStrs [i] = EMOTION_WORDS [emotionWords [i] - 1];
		}
		item.emotionWordsSelected = emotionWordStrs;
	}

    public bool isOver()
    {
        if (isLast() || (difficulty == 2 && continueRightNum>=3))
        {
			// selectedType is cleared whenever the game ends.
			selectedType = 0;
			return true;
		} else {
			return false;
		}
	}
	
	public string getProgressContent ()
	{
		string progressContent = string.Empty;
		foreach (ParentGameXnalItem item in itemList_show) {
			string temStr = string.Empty;
			// Items not answered yet (after an early end) are left out.
			if (item.emotionWordsSelectedIndex == null) {
				continue;
			}
			foreach (int temInt in item.emotionWordsSelectedIndex) {
				temStr = temStr + temInt + "_";
			}
			if (temStr.Length >= 1) {
				temStr = temStr.Substring (0,temStr.Length - 1);
			}
			// Item 12 answered with type 1 and words 3 and 7 gives "12:1@3_7". Entries are joined
			// with '|', and the final '|' is cut below.
			progressContent += item.itemId + ":" + item.emotionTypeSelectedIndex + "@" + temStr + "|";
		}
		if (progressContent.Length >=1) {
			progressContent = progressContent.Substring (0,progressContent.Length - 1);
		}
		progressStr = progressContent;
		return progressContent;
	}
	
	/// <summary>
	/// Rebuilds the shown list from progressStr; an entry with no word indexes gives an empty word
	/// list, as getProgressContent writes it.
	/// </summary>
	public void initShowItemFromProgress ()
	{
		// Loads the CSV items when the manager has not been initialised yet, so ids can be looked
		// up; init's random show list is replaced right after.
		if (itemList_all == null) {
			init();
		}
		itemList_show = new List<ParentGameXnalItem> ();
		string[] content = progressStr.Split ('|');
		foreach (string str in content) {
			string[] itemCotent = str.Split (':');
			string itemId = itemCotent [0];
			int emotionType = int.Parse (itemCotent [1].Split ('@') [0]);
			// Splitting "12:1@3_7" gives id "12", type 1 and word indexes 3 and 7.
			string[] wordIndexStrs = itemCotent [1].Split ('@') [1].Split (new char[]{'_'}, System.StringSplitOptions.RemoveEmptyEntries);
			List<int> emotionWords = new List<int> ();
			foreach (string wordIndexStr in wordIndexStrs) {
				emotionWords.Add (int.Parse (wordIndexStr));
			}
			// Every id in progressStr must be among the items loaded from the CSV.
			ParentGameXnalItem temItem = itemList_all.getValue (itemId);
			temItem.emotionTypeSelectedIndex = emotionType;
			setChoise (temItem, emotionType, emotionWords);
			itemList_show.Add (temItem);
		}
	}
}
