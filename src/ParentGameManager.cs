/*
 * Starts the games of the current training held by ParentTrainingManager. startGameByID stores the
 * game id on the current training, makes a new serial id, logs the start and opens the scene
 * chosen by that id. startNextGameInTraining either moves on to the next game or, after the last
 * one, shows the training info scene. Some games choose their scene from the current game's state:
 * Start opens the first or easy screen, and any other state opens a list screen.
 */
using UnityEngine;

//游戏的试玩类在这里管理
public class ParentGameManager
{
    private static ParentGameManager instance;

    public DictionaryList<int, int[]> GameTreeInfo;

    public static ParentGameManager getInstance()
    {
        if (instance == null)
        {
            instance = new ParentGameManager();
        }
        return instance;
    }

	/// <summary>
	/// Replaced on every startGameByID call, so it identifies the game run now in progress.
	/// </summary>
	public string gameSerialid;

    /// <summary>
    /// 完成了一局游戏 跳转到下一个游戏或者训练的统计页
    /// </summary>
    public void startNextGameInTraining()
    {
        if (ParentTrainingManager.getInstance().CurrentTraining.isLastGame())
        {
            ParentScenesManager.getInstance().gotoScene(ParentScenesManager.Scene_TrainingInfo);
        }
        else
        {
            // nextGame runs first so that CurrentGame already points at the next game when its id
            // is read on the line below.
            ParentTrainingManager.getInstance().CurrentTraining.nextGame();
            startGameByID(ParentTrainingManager.getInstance().CurrentTraining.CurrentGame.gameId);
        }
    }

    public void startGameByID(string gameID)
    {
        ParentScenesManager.getInstance().popStillScene(ParentScenesManager.Scene_TrainingInfo, false);
        ParentTrainingManager.getInstance().CurrentTraining.CurrentGameID = gameID;
		this.gameSerialid = generateSerialid (gameID);
		Debug.Log("+++++gameSerialid:" + this.gameSerialid);
		LogRecord.gameStartLog ();
        // GameBegin is reported only for ids 1, 2, 3 and 5. Any id outside "1" to "8" opens no
        // scene at all.
        if (gameID == "1")
        {
			UmengAnalysis.instance.GameBegin(gameID);
            this.startGameFmfl();
        }
        else if (gameID == "2")
        {
			UmengAnalysis.instance.GameBegin(gameID);
            this.startGameWtpgs();
        }
        else if (gameID == "3")
        {
			UmengAnalysis.instance.GameBegin(gameID);
            this.startGameXlal();
        }
        else if (gameID == "4")
        {
            this.startGameTxy();
        }
        else if (gameID == "5")
        {
			UmengAnalysis.instance.GameBegin(gameID);
            this.startGameRnl();
        }
        else if (gameID == "6")
        {
            this.startGameWxx();
        }
        else if (gameID == "7")
        {
            this.startGameGsbl();
        }
        else if (gameID == "8")
        {
            this.startGameTalkList();
        }
    }

    public void startGameFmfl()
    {
        ParentScenesManager.getInstance().gotoScene(ParentScenesManager.Scene_GameFmlx);
    }

    public void startGameWtpgs()
    {
        ParentScenesManager.getInstance().gotoScene(ParentScenesManager.Scene_GameWtpgsIntro);
    }

    public void startGameXlal()
    {
		ParentGameXnalManager.getInstance().difficulty = 1;
        ParentScenesManager.getInstance().gotoScene(ParentScenesManager.Scene_GameXnal);
    }

    public void startGameTxy()
    {
        // A game in the Start state sets talk "1" and opens the game scene directly; any other
        // state opens the list scene.
        if (ParentTrainingManager.getInstance().CurrentTraining.CurrentGame.gameState == GameState.Start)
        {
			ParentGameTxyManager.getInstance().talkID="1";
            ParentScenesManager.getInstance().gotoScene(ParentScenesManager.Scene_GameTxy);
        }
        else
        {
            ParentScenesManager.getInstance().gotoScene(ParentScenesManager.Scene_GameTxyList);
        }
    }
    public void startGameRnl()
    {
        ParentScenesManager.getInstance().gotoScene(ParentScenesManager.Scene_GameRnl);
    }
    public void startGameWxx()
    {
        ParentScenesManager.getInstance().gotoScene(ParentScenesManager.Scene_GameWxxIntro);
    }
    public void startGameGsbl()
    {
        // isFirstIn is stored on the manager for the next scene. On a first entry, the index goes
        // back to 0 and the current item becomes the first easy-mode entry, or null when no easy
        // list has been loaded.
        ParentGameGsblManager.getInstance().isFirstIn = ParentTrainingManager.getInstance().CurrentTraining.CurrentGame.gameState == GameState.Start;
        if (ParentGameGsblManager.getInstance().isFirstIn)
        {
			
            ParentGameGsblManager.getInstance().currentIndex = 0;
			if(ParentGameGsblManager.getInstance().easyModeList!=null){
				ParentGameGsblManager.getInstance().currentItem = ParentGameGsblManager.getInstance().easyModeList.getValueByIndex(ParentGameGsblManager.getInstance().currentIndex);
			}else{
				ParentGameGsblManager.getInstance().currentItem = null;
			}
			
            ParentScenesManager.getInstance().gotoScene(ParentScenesManager.Scene_GameGsblEasy);
        }
        else
        {
            ParentScenesManager.getInstance().gotoScene(ParentScenesManager.Scene_GameGsblList);
        }
    }
    public void startGameTalkList()
    {
        ParentScenesManager.getInstance().gotoScene(ParentScenesManager.Scene_TalkList);
    }

	public string generateSerialid(string gameID){
			// Format is userID_gameID_timestamp_random, with the timestamp in yyyyMMddHHmmssfff
			// down to milliseconds. Random.Range with ints excludes its upper bound, so the last
			// part runs from 10000 to 99998.
			return ParentUser.getInstance().userID+"_"+gameID+"_"+System.DateTime.Now.ToString("yyyyMMddHHmmssfff")+"_"+UnityEngine.Random.Range(10000,99999);
	}
	
}
