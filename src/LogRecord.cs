/*
 * Builds game-play log records and posts each one to the server path "log/recordLog". Every static
 * method makes a new ordered string dictionary. It fills in the user id, the game serial id and a
 * game id, then its own question or scene fields, and last the logtype "game", before handing it
 * to HttpHelper.Post. The class keeps no state of its own. Each call reads the user, game-manager
 * and training singletons when it runs, so those must already be set up before any record is sent.
 */
using UnityEngine;

/// <summary>
/// Has no fields and an empty constructor, and every method is static, so an instance is never
/// needed to send a record.
/// </summary>
public class LogRecord  {
	public LogRecord(){
		
	}

	//启动游戏,recordlog类型game
	public static void gameStartLog(){
		// Every method posts to this same path, so the server can tell record kinds apart only by
		// the set of keys and the values sent.
		string Url = ParentHttpTools.CalcNormalHeader("log/recordLog");
		DictionaryList<string,string> dict = new DictionaryList<string, string> ();
		// Read from the ParentUser singleton on each call, so a record sent before the user is set
		// carries whatever userID holds at that moment.
		dict.Add ("userid",ParentUser.getInstance().userID);
		dict.Add ("serialid",ParentGameManager.getInstance().gameSerialid);
		// This record takes the game id from CurrentGame.gameId, while every per-question record
		// below but the talk's reads CurrentTraining.CurrentGameID. Keep both sources in step, or
		// start and answer records may name different games.
		dict.Add ("gameid",ParentTrainingManager.getInstance().CurrentTraining.CurrentGame.gameId);
		dict.Add ("logtype","game");
		HttpHelper.Post (Url, dict);

	}
	//单个问题打印数据
	public static void gameRecordLog_1(string questionid,string answerid){
		string Url = ParentHttpTools.CalcNormalHeader("log/recordLog");
		DictionaryList<string,string> dict = new DictionaryList<string, string> ();
		dict.Add ("userid",ParentUser.getInstance().userID);
		dict.Add ("serialid",ParentGameManager.getInstance().gameSerialid);
		// Question and answer ids arrive as strings and are sent exactly as given, with no
		// conversion.
		dict.Add ("gameid",ParentTrainingManager.getInstance().CurrentTraining.CurrentGameID);
		dict.Add ("questionid",questionid);
		dict.Add ("answerid",answerid);
		dict.Add ("logtype","game");
		HttpHelper.Post (Url, dict);
	}

	//单个问题打印数据
	public static void gameRecordLog_2(int questionid,int difficulty,int answerid){
		string Url = ParentHttpTools.CalcNormalHeader("log/recordLog");
		DictionaryList<string,string> dict = new DictionaryList<string, string> ();
		dict.Add ("userid",ParentUser.getInstance().userID);
		dict.Add ("serialid",ParentGameManager.getInstance().gameSerialid);
		dict.Add ("gameid",ParentTrainingManager.getInstance().CurrentTraining.CurrentGameID);
		// Prepending an empty string turns each int into its decimal text, so questionid 3 and
		// difficulty 2 are sent as "3" and "2".
		dict.Add ("questionid",""+questionid);
		dict.Add ("difficulty",""+difficulty);
		dict.Add ("answerid",""+answerid);
		dict.Add ("logtype","game");
		HttpHelper.Post (Url, dict);
	}
	//单个问题打印数据
	public static void gameRecordLog_3(int questionid,int difficulty,string answerid){
		string Url = ParentHttpTools.CalcNormalHeader("log/recordLog");
		DictionaryList<string,string> dict = new DictionaryList<string, string> ();
		dict.Add ("userid",ParentUser.getInstance().userID);
		dict.Add ("serialid",ParentGameManager.getInstance().gameSerialid);
		dict.Add ("gameid",ParentTrainingManager.getInstance().CurrentTraining.CurrentGameID);
		dict.Add ("questionid",""+questionid);
		dict.Add ("difficulty",""+difficulty);
		// Matches gameRecordLog_2 except that the answer comes in as a string and is sent
		// unchanged.
		dict.Add ("answerid",answerid);
		dict.Add ("logtype","game");
		HttpHelper.Post (Url, dict);
	}
	//小鸡和金元宝游戏打印数据。
	public static void gameRecordLog_4(string sceneid,int questionid,int answerid){
		string Url = ParentHttpTools.CalcNormalHeader("log/recordLog");
		DictionaryList<string,string> dict = new DictionaryList<string, string> ();
		dict.Add ("userid",ParentUser.getInstance().userID);
		dict.Add ("serialid",ParentGameManager.getInstance().gameSerialid);
		dict.Add ("gameid",ParentTrainingManager.getInstance().CurrentTraining.CurrentGameID);
		// This variant adds a caller-supplied scene id, and sends question and answer as int text.
		dict.Add ("sceneid",sceneid);
		dict.Add ("questionid",""+questionid);
		dict.Add ("answerid",""+answerid);
		dict.Add ("logtype","game");
		HttpHelper.Post (Url, dict);
	}
	//乾坤借物,长借佛祖送物
	public static void gameRecordLog_5(int questionid, string answerid){
		string Url = ParentHttpTools.CalcNormalHeader("log/recordLog");
		DictionaryList<string,string> dict = new DictionaryList<string, string> ();
		dict.Add ("userid",ParentUser.getInstance().userID);
		dict.Add ("serialid",ParentGameManager.getInstance().gameSerialid);
		dict.Add ("gameid",ParentTrainingManager.getInstance().CurrentTraining.CurrentGameID);
		dict.Add ("questionid",""+questionid);
		// answerid is already a string, and concatenating a null string in C# yields "", so a null
		// answer is still sent, as an empty value.
		dict.Add ("answerid",""+answerid);
		dict.Add ("logtype","game");
		HttpHelper.Post (Url, dict);
	}
	// 合体打印数据。
	public static void gameRecordLog_6(int questionid,string answerid=null){
		string Url = ParentHttpTools.CalcNormalHeader("log/recordLog");
		DictionaryList<string,string> dict = new DictionaryList<string, string> ();
		dict.Add ("userid",ParentUser.getInstance().userID);
		dict.Add ("serialid",ParentGameManager.getInstance().gameSerialid);
		dict.Add ("gameid",ParentTrainingManager.getInstance().CurrentTraining.CurrentGameID);
		dict.Add ("questionid",""+questionid);
		// Unlike gameRecordLog_5, a null answer drops the answerid key entirely, so
		// gameRecordLog_6(4) posts questionid "4" with no answer field.
		if (answerid != null) {
			dict.Add ("answerid",""+answerid);
		}
		dict.Add ("logtype","game");
		HttpHelper.Post (Url, dict);

	}

	//痞子报警,简单模式数据
	public static void gameRecordLog_7_easy(string sceneid, string answerid){
		string Url = ParentHttpTools.CalcNormalHeader("log/recordLog");
		DictionaryList<string,string> dict = new DictionaryList<string, string> ();
		dict.Add ("userid",ParentUser.getInstance().userID);
		dict.Add ("serialid",ParentGameManager.getInstance().gameSerialid);
		dict.Add ("gameid",ParentTrainingManager.getInstance().CurrentTraining.CurrentGameID);
		dict.Add ("sceneid",sceneid);
		// Easy mode always sends questionid "1" and difficulty "1", while hard mode sends
		// difficulty "2"; difficulty is the only field marking the mode.
		dict.Add ("questionid","1");
		dict.Add ("difficulty","1");
		dict.Add ("answerid",answerid);
		dict.Add ("logtype","game");
		HttpHelper.Post (Url, dict);
	}

	//痞子报警，困难模式数据
	public static void gameRecordLog_7_hard(string sceneid, int actionType){
		string Url = ParentHttpTools.CalcNormalHeader("log/recordLog");
		DictionaryList<string,string> dict = new DictionaryList<string, string> ();
		dict.Add ("userid",ParentUser.getInstance().userID);
		dict.Add ("serialid",ParentGameManager.getInstance().gameSerialid);
		dict.Add ("gameid",ParentTrainingManager.getInstance().CurrentTraining.CurrentGameID);
		// Concatenating with "" leaves the string as it is, and a null scene id becomes "".
		dict.Add ("sceneid",""+sceneid);
		dict.Add ("questionid","1");
		dict.Add ("difficulty","2");
		// Hard mode sends the caller's action code under actiontype in place of an answerid.
		dict.Add ("actiontype",""+actionType);
		dict.Add ("logtype","game");
		HttpHelper.Post (Url, dict);
	}
	public static void gameRecordLog_8(string sceneid, int questionid,int answerid){
		string Url = ParentHttpTools.CalcNormalHeader("log/recordLog");
		DictionaryList<string,string> dict = new DictionaryList<string, string> ();
		dict.Add ("userid",ParentUser.getInstance().userID);
		dict.Add ("serialid",ParentGameManager.getInstance().gameSerialid);
		// The game id here is the fixed text "8" rather than being read from the training manager,
		// so this record does not depend on CurrentTraining being set.
		dict.Add ("gameid","8");
		dict.Add ("sceneid",sceneid);
		dict.Add ("questionid",""+ questionid);
		dict.Add ("answerid",""+answerid);
		dict.Add ("logtype","game");
		HttpHelper.Post (Url, dict);
	}
}
