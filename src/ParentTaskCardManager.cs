using UnityEngine;
using System.Collections.Generic;

using LitJson;

public class ParentTaskCardManager{
	static ParentTaskCardManager instance;
	//所有任务卡的数据
	DictionaryList<int,ParentTaskCardData> taskCardAllData;

	//获得的任务卡 todo 任务  finish 已经完成
	public DictionaryList<int,ParentTaskCard> taskCardList;
	public DictionaryList<int, ParentTaskCard> taskCardList_all;
	public List<int> taskCardIDList_todo;
	public List<int> taskCardIDList_finish;

	//点击当前的任务卡
	public ParentTaskCard currentTaskCard;

	//最新一次领取的卡片列表
	public DictionaryList<int,ParentTaskCard> newRecevieList;

	public bool bTodayEverHandleCard;

	public ParentTaskCardManager(){
		initData ();
	}

	public static ParentTaskCardManager getInstance() {
		if(instance==null){
			instance = new ParentTaskCardManager();
		}
		return instance;
	}
	/// <summary>
	/// new出任务卡
	/// </summary>
	/// <returns>The task card.</returns>
	/// <param name="cardID">Card I.</param>
	public ParentTaskCard newTaskCard(int cardID){
		ParentTaskCardData cardData=taskCardAllData.dictionary[cardID];
		ParentTaskCard card=new ParentTaskCard();
		card.initWithData (cardData);
		return card;
	}

	/// <summary>
	/// Builds a card from one server entry. The id selects the catalogue data, and a doTask of "0"
	/// means not done today while any other value means done. totalDay and continueDay fill the two
	/// day counters.
	/// </summary>
	private ParentTaskCard newTaskCard(JsonData taskData){
		int cardID=int.Parse (taskData["id"].ToString ());
		ParentTaskCardData cardData = taskCardAllData.dictionary [cardID];
		ParentTaskCard card = new ParentTaskCard ();
		card.initWithData (cardData);
		card.isCompleteToday = taskData ["doTask"].ToString()=="0"? false:true;
		card.completeDays = int.Parse (taskData ["totalDay"].ToString ());
		card.insistDays = int.Parse (taskData ["continueDay"].ToString ());
		return card;
	}
	/// <summary>
	/// 加载任务卡列表
	/// </summary>
	/// <param name="jsonData">Json data.</param>
	public void initTaskCardList(JsonData jsonData){

		JsonData todayTaskList = jsonData ["todayTask"];
		JsonData allCardList = jsonData ["allTaskIds"];
		//当日任务加载
		taskCardList = new DictionaryList<int, ParentTaskCard> ();
		taskCardList_all = new DictionaryList<int, ParentTaskCard> ();
		taskCardIDList_todo.Clear ();
		taskCardIDList_finish.Clear ();
		
		for (int i = 0; i < todayTaskList.Count; i++) {
			JsonData task = todayTaskList [i];
			addCard(task);
		}

		for(int i=0;i<allCardList.Count;i++){
			int cardID=int.Parse(allCardList[i].ToString());
			ParentTaskCardData cardData=taskCardAllData.dictionary[cardID];
			ParentTaskCard card=new ParentTaskCard();
			card.initWithData(cardData);
			taskCardList_all.Add(cardID,card);
		}
	}

	/// <summary>
	/// 添加卡
	/// </summary>
	/// <param name="taskJson">Task json.</param>
	void addCard(JsonData taskJson){
		
		int cardID = int.Parse (taskJson ["id"].ToString ());
		if (!taskCardList.keyList.Contains (cardID)) {
			ParentTaskCard card = newTaskCard(taskJson);
			taskCardList.Add(card.ID,card);
			if(card.isCompleteToday){
				taskCardIDList_finish.Add(card.ID);
			}else{
				taskCardIDList_todo.Add(card.ID);
			}
			
		}
	}

	void addCard(int cardID){
		if (!taskCardList.keyList.Contains (cardID)) {
			ParentTaskCard card = newTaskCard(cardID);
			taskCardList.Add(card.ID,card);
		}
	}

	/// <summary>
	/// 添加新卡片
	/// </summary>
	/// <param name="idList">Identifier list.</param>
	public void addNewCardList(List<int> idList){
		// newRecevieList is replaced on every call. It gets its own card object, separate from the
		// one put in taskCardList, so a change to one card does not reach the other.
		newRecevieList = new DictionaryList<int, ParentTaskCard> ();
		foreach (int id in idList) {
			addCard(id);
			newRecevieList.Add(id,newTaskCard(id));
		}
	}


	void removeCard(int cardID){
		taskCardList.Remove (cardID);
	}

	public static string[] TASKCARD_DATA;
	void initData(){
		TASKCARD_DATA = CvsFileUtil.getDataFromCvs ("任务卡列表");
		initTaskCardAllDataFrom (TASKCARD_DATA);
		taskCardList = new DictionaryList<int, ParentTaskCard>();
		taskCardIDList_todo = new List<int>();
		taskCardIDList_finish = new List<int>();
	}

	/// <summary>
	/// 生成今天的任务列表。
	/// </summary>
	void generateTodayTask(){
		System.DateTime now = System.DateTime.Now;


	}

	/// <summary>
	/// 初始化所有的数据推送列表。
	/// </summary>
	public Dictionary<int,List<int>> taskCardDayPushData;
	/// <summary>
	/// Groups card ids by pushDay in keyList order; for example, cards 4 and 9 that both have
	/// pushDay 2 give taskCardDayPushData[2] = [4, 9].
	/// </summary>
	void initAllTaskPushData(){
		taskCardDayPushData = new Dictionary<int, List<int>> ();
		List<int> keyList=taskCardAllData.keyList;
		foreach (int key in keyList) {
			ParentTaskCardData data=taskCardAllData.getValue(key);
			if(!taskCardDayPushData.ContainsKey(data.pushDay)){
				taskCardDayPushData[data.pushDay]=new List<int>();
			}
			taskCardDayPushData[data.pushDay].Add(data.ID);
		}
	}

	/// <summary>
	/// 读取任务卡数据
	/// </summary>
	/// <param name="data">Data.</param>
	void initTaskCardAllDataFrom(string[] data){
		taskCardAllData = new DictionaryList<int, ParentTaskCardData>();
		foreach (string s in data) {
			ParentTaskCardData taskCardData=new ParentTaskCardData();
			taskCardData.initWithStr(s);
			taskCardAllData.Add(taskCardData.ID,taskCardData);
		}
	}
	
}
