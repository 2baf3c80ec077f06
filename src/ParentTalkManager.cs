/*
 * Holds the state of one scripted parent–child talk scene behind a lazily created shared instance.
 * Construction reads the scene title table. initTaklManager must run after talkID is set, because
 * it looks up that scene's name and background and loads the scene's dialogue tree and comment
 * table. While the talk runs, chosen node ids pile up in progressList and intimacy moves within 0
 * to 100.
 */
using UnityEngine;
using System.Collections.Generic;

public class ParentTalkManager {
	public string resultStr = "";
	public ParentTalkTree talkTree;
	public List<ParentTalkItem> talkItemList;
	int intimacyValue;
	public string sDes = "孩子在商场中想要玩具，可我们不想买，该怎么办？";
	string sTalkBg = "";

	static ParentTalkManager instance;
	public DictionaryList<int, string> talkResultList;
	public DictionaryList<int, ParentTalkInfo> talkTitleList;
	
	public int talkID;
	
	public DictionaryList<int, int> progressList;//问题的节点列表

	
	public ParentTalkManager(){
		initTalkTitleList ();
	}

	/// <summary>
	/// 情景标题加载。
	/// </summary>
	public static string[] talkTitleData;
	/// <summary>
	/// Each row is split on commas: column 0 is the scene id, used as the key and as talkID, column
	/// 1 is the name and column 2 is the background.
	/// </summary>
	public void initTalkTitleList(){
		talkTitleData = CvsFileUtil.getDataFromCvs ("情景标题");
		talkTitleList = new DictionaryList<int, ParentTalkInfo> ();
		foreach (string s in talkTitleData) {
			string[] szResult=s.Split(',');
			ParentTalkInfo info=new ParentTalkInfo();
			info.talkID=int.Parse(szResult[0]);
			info.talkName=szResult[1];
			info.talkBg=szResult[2];
			talkTitleList.Add (int.Parse (szResult [0]), info);
		}
	}

	public static ParentTalkManager getInstance() {
		if(instance==null){
			instance = new ParentTalkManager();
		}
		return instance;
	}
	
	/// <summary>
	/// talkID must already name a row of talkTitleList. The tree, item list, comment table,
	/// intimacy (back to 10) and progress are all rebuilt, so calling this again restarts the
	/// scene.
	/// </summary>
	public void initTaklManager(){
		Debug.Log ("....1");
		talkTree = new ParentTalkTree ();
		sDes = talkTitleList.getValue (talkID).talkName;
		sTalkBg = talkTitleList.getValue (talkID).talkBg;
		Debug.Log ("....2");
		treeData=CvsFileUtil.getDataFromCvs ("情景聊天"+talkID);
		talkTree.initTree (treeData);
		
		talkItemList = new List<ParentTalkItem>();
		//加载评论表
		resultContentData=CvsFileUtil.getDataFromCvs("情景评论"+talkID);
		talkResultList=new DictionaryList<int, string>();
		foreach(string s in resultContentData){
			string[] szResult=s.Split(',');
			talkResultList.Add(int.Parse(szResult[0]),szResult[1]);
		}
		Debug.Log ("....3");
		intimacyValue = 10;
		progressList = new DictionaryList<int, int> ();
	}

	public void setProgress(int nodeId){
		// Keys run 1, 2, 3 in call order, so each key is a step number; for example, the third
		// call stores key 3.
		int progressID = progressList.Length () + 1;
		progressList.Add (progressID, nodeId);
	}

	public void serverRecordLog(){
		// Takes the most recently added step and its node id for the log call.
		int logID = progressList.keyList [progressList.Length () - 1];
		int nodeID = progressList.getValue (logID);
		LogRecord.gameRecordLog_8 (talkID + "", logID, nodeID);
	}


	//问题节点加载
	public static string[] treeData;
	//评论节点加载
	public static string[] resultContentData;

	public void addTalkItem(ParentTalkItem item){
		talkItemList.Add (item);
	}

	public int IntimacyValue{
		get{ return intimacyValue; }
	}

	/// <summary>
	/// Maps a node type to an intimacy change: 0 gives -10, 1 gives +10, 2 gives +20 and any other
	/// type gives 0.
	/// </summary>
	public int getIntimacyChangeValue(int _nodeType){
		int value = 0;
		switch (_nodeType) {
		case 0:
			value = 0-10;
			break;
		case 1:
			value = 10;
			break;
		case 2:
			value = 20;
			break;
		}
		
		return value;
	}
	
	
	public void changeIntimacyValue(int changeValue){
		intimacyValue += changeValue;
		// Clamps the value to 0..100; for example, 95 plus 20 becomes 100, and 5 minus 10 becomes
		// 0.
		if (intimacyValue < 0) {
			intimacyValue = 0;
		} else if (intimacyValue > 100) {
			intimacyValue = 100;
		}
	}


	
	public string talkDes{
		get{ return sDes;}
	}
	public string talkBg{
		get{ return sTalkBg;}
	}
}
