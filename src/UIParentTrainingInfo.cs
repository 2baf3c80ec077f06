/*
 * Detail screen for ParentTrainingManager's current training. Awake builds the training list and
 * first-entry flags and collects the info textures. Start tells ParentScenesManager the scene is
 * loaded, fills in the header art and game list, and listens for GAME_RESULT_REVIEW, which routes
 * to a game's result scene. btnGoDown starts the training's games.
 */
using UnityEngine;

public class UIParentTrainingInfo : MonoBehaviour
{
	public UISprite spriteTrainingText;
	public UISprite spriteIndex;
	public GameObject goInfo;
	public UIPanel panelGames;
	public GameObject gameItemPrefab;
	UITexture[] infoTextures;
	public UITexture infoPicBg;

	// Use this for initialization
	void Awake ()
	{
		// These run in Awake so the data exists before Start reads CurrentTraining through
		// refreshUI.
		ParentTrainingManager.getInstance ().initTrainingList ();
		ParentTrainingManager.getInstance ().initGameIsFirstTimeEnter ();

		infoTextures = goInfo.GetComponentsInChildren<UITexture> ();
	}
	
	void Start ()
	{
		ParentScenesManager.getInstance ().SceneLoaded ();

		refreshUI ();

		ParentEventManager.Instance.AddEvent (ParentConstData.EventNames.GAME_RESULT_REVIEW,
		                                      new ParentEventManager.EventCallback (gameResultReturn));
	}

	void OnDestroy ()
	{
		Debug.Log ("destroy");

		ParentEventManager.Instance.RemoveEvent (ParentConstData.EventNames.GAME_RESULT_REVIEW,
		                                         new ParentEventManager.EventCallback (gameResultReturn));
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	void refreshUI ()
	{
		refreshInfo ();

		refreshList ();
	}

	void refreshInfo ()
	{
		spriteTrainingText.spriteName = "课程文字-" + ParentTrainingManager.getInstance ().CurrentTraining.trainingID;
		spriteIndex.spriteName = "课程小标-" + ParentTrainingManager.getInstance ().CurrentTraining.trainingID;

		infoPicBg.mainTexture = Resources.Load ("daypic/课程图片-" + ParentTrainingManager.getInstance ().CurrentTraining.trainingID, typeof(Texture2D))as Texture2D;

		foreach (UITexture texture in infoTextures) {
			texture.gameObject.SetActive (false);
		}
		// int.Parse requires a numeric ID, and ID "1" maps to index 0, so ID "3" shows the third
		// child texture. infoTextures must therefore hold at least as many entries as the highest
		// ID.
		infoTextures [int.Parse (ParentTrainingManager.getInstance ().CurrentTraining.trainingID) - 1].gameObject.SetActive (true);
	}

	//初始化游戏列表
	void refreshList ()
	{
		DictionaryList<string,ParentTrainingGame> gameList = ParentTrainingManager.getInstance ().CurrentTraining.gameList;

		for (int i = 0; i < gameList.Length(); i++) {

			ParentTrainingGame game = gameList.getValueByIndex (i);

			UIParentGameItem item = NGUITools.AddChild (panelGames.gameObject, gameItemPrefab).GetComponent<UIParentGameItem> ();

			item.setGame (game);  

			Vector3 itemPos = item.transform.localPosition;

			// Each item sits below the previous one by its sprite height plus 15. With a height of
			// 100, items land at y = 0, -115 and -230.
			item.transform.localPosition = new Vector3 (68, -(item.GetComponent<UISprite> ().height + 15) * i, itemPos.z);
		}
	}

	//btn下箭头
	public void btnGoDown ()
	{
		print ("gogogo");
		ParentTrainingManager.getInstance ().CurrentTraining.currentGameIndex = -1;
		ParentGameManager.getInstance ().startNextGameInTraining ();
	}

	void gameResultReturn (string strEvent, string args)
	{

		// args carries the game number as a string. A value of "3" also sets
		// ParentGameXnalManager's difficulty to 2 before loading its result scene, and any value
		// outside 1 to 5 loads nothing.
		if (args == "1") {
			ParentScenesManager.getInstance ().gotoScene (ParentScenesManager.Scene_GameFmlxResult);
		} else if (args == "2") {
			ParentScenesManager.getInstance ().gotoScene (ParentScenesManager.Scene_GameWtpgsResult);
		} else if (args == "3") {
			ParentGameXnalManager.getInstance ().difficulty = 2;
			ParentScenesManager.getInstance ().gotoScene (ParentScenesManager.Scene_GameXnalResult);
		} else if (args == "4") {
			ParentScenesManager.getInstance ().gotoScene (ParentScenesManager.Scene_GameTxyResult);
		} else if (args == "5") {
			ParentScenesManager.getInstance ().gotoScene (ParentScenesManager.Scene_GameRnlResult);
		}
	}

}
