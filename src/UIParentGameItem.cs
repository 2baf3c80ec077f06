/*
 * Shows one training-game row and routes its buttons. setGame stores the game and redraws;
 * refreshUI chooses the background sprite and which buttons show from gameState. The start, redo
 * and go-on handlers all start the game by the same id, and review first records the id on the
 * current training and then asks for the game's last results.
 */
using UnityEngine;

public class UIParentGameItem : MonoBehaviour
{
		private ParentTrainingGame gamedata;
	public	UILabel lblIndex;
		public UILabel lblName;
	public	UILabel lblDes;
	public	UIButton btnLock; //锁定
	public	UIButton btnStart;
	public	UIButton btnRedo;
	public	UIButton btnReview;
	public	UIButton btnGoOn;
		public UIButton btnMore;
	public	UISprite sptBg;
	public	UISprite sptIsFinished;
		// Use this for initialization
		void Start ()
		{
				
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}

		void refreshUI ()
		{
				// gameIndex is zero-based, so index 0 shows as "1".
				lblIndex.text = UIUtil.LabelTextBold ("" + (gamedata.gameIndex + 1));
		lblName.text = UIUtil.LabelTextBold( gamedata.info.gameName);
		lblDes.text = UIUtil.LabelTextBold(gamedata.info.gameDes);
		
				// Lock shows only the lock button on the grey background, Start and GoOn each show
				// their one action button, and Over shows the finished mark plus buttons that
				// depend on the game id. Any other state leaves the visibility as it was.
				switch (gamedata.gameState) {
				case GameState.Lock:

						sptBg.spriteName = "课时底板-灰";

						btnLock.gameObject.SetActive (true);
						btnStart.gameObject.SetActive (false);
						btnRedo.gameObject.SetActive (false);
						btnReview.gameObject.SetActive (false);
						btnGoOn.gameObject.SetActive (false);
						btnMore.gameObject.SetActive (false);
						sptIsFinished.gameObject.SetActive (false);
						break;
				case GameState.Start:
						sptBg.spriteName = "课时底板";

						btnLock.gameObject.SetActive (false);
						btnStart.gameObject.SetActive (true);
						btnRedo.gameObject.SetActive (false);
						btnReview.gameObject.SetActive (false);
						btnGoOn.gameObject.SetActive (false);
						btnMore.gameObject.SetActive (false);
						sptIsFinished.gameObject.SetActive (false);
						break;
				case GameState.GoOn:
						sptBg.spriteName = "课时底板";

						btnLock.gameObject.SetActive (false);
						btnStart.gameObject.SetActive (false);
						btnRedo.gameObject.SetActive (false);
						btnReview.gameObject.SetActive (false);
						btnGoOn.gameObject.SetActive (true);
						btnMore.gameObject.SetActive (false);
						sptIsFinished.gameObject.SetActive (false);
						break;
				case GameState.Over:
						sptBg.spriteName = "课时底板";

						btnLock.gameObject.SetActive (false);
						btnStart.gameObject.SetActive (false);
						//读写游戏、言语游戏、宠物小时、宠物成长，重新做按钮和回看按钮屏蔽掉
						if(gamedata.gameId == "4" || gamedata.gameId == "7")
						{
							btnRedo.gameObject.SetActive (false);
							btnReview.gameObject.SetActive (false);
							btnMore.gameObject.SetActive (true);
						}
						else if(gamedata.gameId == "6" || gamedata.gameId == "8")
						{
							btnRedo.gameObject.SetActive (true);
							btnReview.gameObject.SetActive (false);
							btnMore.gameObject.SetActive (false);
						}
						else
						{
							btnRedo.gameObject.SetActive (true);
							btnReview.gameObject.SetActive (true);
							btnMore.gameObject.SetActive (false);
						}
						btnGoOn.gameObject.SetActive (false);
						sptIsFinished.gameObject.SetActive (true);
						break;
						
				}
		}

		public void setGame (ParentTrainingGame game)
		{
				this.gamedata = game;

				refreshUI ();
		}

		public void startDown ()
		{
				ParentGameManager.getInstance ().startGameByID (gamedata.gameId);
		}

		public void redoDown ()
		{
				ParentGameManager.getInstance ().startGameByID (gamedata.gameId);

		}

		public void reveiewDown ()
		{
				// The current game id is set before the results request goes out.
				ParentTrainingManager.getInstance ().CurrentTraining.CurrentGameID = gamedata.gameId;
				NetTest.getLastGameResults (gamedata.gameId, "0");
		}

		public void goOnDown ()
		{
				ParentGameManager.getInstance ().startGameByID (gamedata.gameId);
	
		}
}
