/*
 * Describes a training item and its ordered games; each game's info is looked up in the training
 * manager's game table. The current game is tracked by index: the CurrentGameID setter derives
 * that index from an id, and nextGame moves it forward without going past the last game.
 */
using UnityEngine;

public class ParentTrainingGame{
	public string gameId;
	public int gameIndex;//训练项目对象里游戏的index
	public GameState gameState;
	//lock~0,start~1,over~2
	public ParentTrainingGameInfo info;
	//是否第一次进入游戏
	public bool isFirstTime;
	
	public ParentTrainingGame(){
		
	}
}


public class ParentTrainingGameInfo {
	//游戏信息
	public string gameId;
	public string gameName;
	public string gameDes;
	
}

public class ParentTraining{
	//训练项目对象
	public string trainingID;
	public string trainingName;
	//沉迷 叛逆 网恋 说谎...
	public int trainingState;//锁定状态
	//对应的游戏列表
	public DictionaryList<string,ParentTrainingGame> gameList;

	/// <summary>
	/// 当前游戏的index,训练项目里的游戏的index
	/// </summary>
	public int currentGameIndex;
	/// <summary>
	/// 训练项目里的游戏的Id
	/// </summary>
	private string currentGameID;
	public ParentTraining(){
		
	}
	
	/// 训练项目里，当前游戏的id，标识   --不是index
	public string CurrentGameID {
		get {
			return currentGameID;
		}
		set {
			currentGameID = value;
			// Keeps currentGameIndex in step with the id. nextGame later moves only the index and
			// leaves currentGameID as it was.
			currentGameIndex = gameList.keyList.IndexOf(currentGameID);
		}
	}
	
	public ParentTrainingGame CurrentGame {
		get {
			if(gameList!=null){
				return gameList.getValueByIndex(currentGameIndex);
			}
			return null;
		}
	
	}
	public void nextGame(){
		if(!isLastGame()){
			currentGameIndex++;
		}
	
	}
	public bool isLastGame(){
		if(currentGameIndex>=gameList.Length()-1){
			return true;
		}
		return false;
	}
	/// <summary>
	/// 加载游戏列表
	/// </summary>
	/// <param name="data">Data.</param>
	public void initGameList(string data){
		// Game ids are split on '_' and indexed from 0 in that order; for example, "5_6_7" gives
		// games 5, 6 and 7 at indexes 0, 1 and 2. The manager's gameInfoAllList must be loaded
		// first.
		gameList=new DictionaryList<string, ParentTrainingGame>();
		string[] games = data.Split ('_');
		for (int i=0; i<games.Length; i++) {
			string gameid=games[i];
			ParentTrainingGame game=new ParentTrainingGame();
			game.gameId=gameid;
			game.gameIndex=i;
			game.info=ParentTrainingManager.getInstance().gameInfoAllList.getValue(game.gameId);
			gameList.Add(game.gameId,game);
		}
	}
}
