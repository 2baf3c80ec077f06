/*
 * Builds the training list once from the TrainData string and a local game table. It then sets
 * lock and progress states from the server's history of finished games. initTrainingList must run
 * before the other methods, because they read trainingList. freshProgress marks finished games
 * Over, opens every training and starts the first locked game in each one. freshProgress1 instead
 * opens only the game after the last history entry.
 */
using UnityEngine;

using LitJson;

public class ParentTrainingManager{

	/// <summary>
	/// Trainings are separated by '#', and their fields by ':' as id, name, state and '_'-joined
	/// game ids. For example, the third entry gives training 3 with state 1 and games 5, 6 and 7.
	/// </summary>
	public static string TrainData="1:偷懒大师:1:1_2#2:叫醒耳朵:1:3_4#3:说话之道:1:5_6_7#4:谈判专家:0:8";

	static ParentTrainingManager instance;
	/// <summary>
	/// 训练项目的集合
	/// </summary>
	public DictionaryList<string,ParentTraining> trainingList;

	public DictionaryList<string,ParentTrainingGameInfo> gameInfoAllList;

	public bool isInited;

	public string lastTrainingID;
	public int lastTrainingIndex;
	public string lastGameID;
	public int lastGameIndex;
	ParentTraining currentTraining;
	
	public ParentTrainingManager(){
		Debug.Log ("ParentTrainingManager..............init");
	}
	/// <summary>
	/// Gets or sets the CurrentTraining.
	/// </summary>
	/// <value>The current training.</value>
	public ParentTraining CurrentTraining{
		get {
			return currentTraining;
		}
		set {
			currentTraining=value;
		}
	}
	public static ParentTrainingManager getInstance() {
		if(instance==null){
			instance = new ParentTrainingManager();
		}
		return instance;
	}
	
	
	/// <summary>
	/// 解析本地游戏和游戏列表信息
	/// </summary>
	public void initTrainingList(){
		// isInited turns repeat calls into no-ops, so both tables are read once per instance.
		if (!isInited) {
			isInited = true;
			gameInfoAllList=new DictionaryList<string, ParentTrainingGameInfo>();
			string[] gameInfos=CvsFileUtil.getDataFromCvs("游戏_列表");
			foreach(string game in gameInfos){
				ParentTrainingGameInfo info=new ParentTrainingGameInfo();
				// Each game row needs id, name and description as its first three comma-separated
				// columns.
				string[] infoResult=game.Split(',');
				info.gameId=infoResult[0];
				info.gameName=infoResult[1];
				info.gameDes=infoResult[2];
				gameInfoAllList.Add(info.gameId,info);
			}

			trainingList=new DictionaryList<string, ParentTraining>();
			string[] trainings=TrainData.Split('#');
			//分成训练
			foreach(string training in trainings){
				ParentTraining trainingObj=new ParentTraining();
				string[] trainStr=training.Split(':');
				trainingObj.trainingID=trainStr[0];
				trainingObj.trainingName=trainStr[1];
				trainingObj.trainingState=int.Parse(trainStr[2]);
				trainingObj.initGameList(trainStr[3]);
				trainingList.Add(trainingObj.trainingID,trainingObj);
			}
		}
		
	}





	/// <summary>
	/// 判断是否第一次进入游戏页
	/// </summary>
	public void initGameIsFirstTimeEnter(){
		// A game counts as entered for the first time exactly when its state is Start.
		foreach (string trainingKey in trainingList.keyList) {
			ParentTraining trainingValue=trainingList.getValue(trainingKey);
			foreach(string gameKey in trainingValue.gameList.keyList){
				ParentTrainingGame gameValue=trainingValue.gameList.getValue(gameKey);
				if(gameValue.gameState==GameState.Start){
					gameValue.isFirstTime = true;
				}
				else{
					gameValue.isFirstTime = false;
				}
			}
		}
	}

	/// <summary>
	/// 初始化训练项目的进度
	/// </summary>
	public void clearTrainingProgress(){
		// Resets every training to state 0 and every game to Lock.
		for(int i=0;i<trainingList.Length();i++){
			ParentTraining training=trainingList.getValueByIndex(i);
			training.trainingState=0;
			for(int j=0;j<training.gameList.Length();j++){
				ParentTrainingGame game=training.gameList.getValueByIndex(j);
				game.gameState=GameState.Lock;
			}
		}
	}

	/// <summary>
	/// 重置训练进度显示（当游戏更新时）
	/// </summary>
	/// <param name="args">Arguments.</param>
	public void freshProgress1(JsonData args){
		// Before reading history, progress defaults to training "1" and its first game.
		// lastGameIndex ends at -1, so an empty history starts game index 0 of training 1.
		clearTrainingProgress();
		lastTrainingID = "1";
		lastGameID = trainingList.getValue(lastTrainingID).gameList.getValueByIndex(0).gameId;
		lastTrainingIndex = -1;
		lastGameIndex = 0;
		
		lastGameIndex = -1;
		
		// Every entry marks its game Over and its training open, but only the last entry decides
		// where progress resumes.
		for(int i=0;i<args.Count;i++){
			JsonData hisObj=args[i];
			Debug.Log(hisObj["lesson"]+":"+hisObj["game"]);
			//已经通关的训练项目
			string lessonId = hisObj["lesson"].ToString();
			//已经通关的training的game
			string gameId=hisObj["game"].ToString();
			lastTrainingID=lessonId;
			lastTrainingIndex=trainingList.keyList.IndexOf(lastTrainingID);
			lastGameID=gameId;
			lastGameIndex=trainingList.getValue(lessonId).gameList.keyList.IndexOf(lastGameID);
			trainingList.getValue(lessonId).trainingState=1;
			trainingList.getValue(lessonId).gameList.getValue(gameId).gameState=GameState.Over;
		}
		//判断进度
		
		if(lastGameIndex>=trainingList.getValue(lastTrainingID).gameList.Length()-1){
			//最后一个项目以及结束，应该重进游戏
			if(lastTrainingIndex>=trainingList.Length()-1){
				//全部训练完
				Debug.Log("全部训练完毕");
			}else{
				// This branch is reached when the last finished game was its training's final one
				// and a later training exists. For example, a history ending with training 1, game
				// 2 starts training 2's first game, game 3.
				trainingList.getValueByIndex(lastTrainingIndex+1).trainingState=1;
				trainingList.getValueByIndex(lastTrainingIndex+1).gameList.getValueByIndex(0).gameState=GameState.Start;
			}
			
		}else{
			trainingList.getValue(lastTrainingID).trainingState=1;
			// Otherwise the game right after the last finished one starts; for example, a history
			// ending at training 3, game 5 starts game 6.
			trainingList.getValue(lastTrainingID).gameList.getValueByIndex(lastGameIndex+1).gameState=GameState.Start;
		}


	}

	public void freshProgress(JsonData args){
		clearTrainingProgress ();
		for (int i = 0; i < args.Count; i++) {
			JsonData hisObj = args [i];
			Debug.Log (hisObj ["lesson"] + ":" + hisObj ["game"]);
			//已经通关的训练项目
			string lessonId = hisObj ["lesson"].ToString ();
			//已经通关的training的game
			string gameId = hisObj ["game"].ToString ();
			// Unknown game ids are skipped, but lessonId must name a loaded training.
			if(trainingList.getValue (lessonId).gameList.ContainsKey(gameId)){
				trainingList.getValue (lessonId).gameList.getValue (gameId).gameState = GameState.Over;
			}
		}
		//加载数据类型到视图
		for (int i = 0; i < trainingList.Length (); i++) {
			ParentTraining training=trainingList.getValueByIndex(i);
			training.trainingState=1;
			// Only the first locked game in each training becomes Start; for example, Over, Lock,
			// Lock becomes Over, Start, Lock.
			for(int j=0;j<training.gameList.Length();j++){
				ParentTrainingGame game=training.gameList.getValueByIndex(j);
				if(game.gameState==GameState.Lock){
					game.gameState=GameState.Start;
					break;
				}
			}
		}
	}
}
