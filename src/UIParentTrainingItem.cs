/*
 * One row in a training list. setContent stores the training and picks the background sprite from
 * its ID and the button icon from its state. gotoTrain makes the training current and opens the
 * training info scene, except in state 0, which shows the locked icon and ignores the click.
 */
using UnityEngine;

public class UIParentTrainingItem : MonoBehaviour
{
	public UISprite ItemBg;
	public UISprite ItemBtnGo;
	private ParentTraining trainingData;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void setContent (ParentTraining training)
	{
		trainingData = training;

		setTrainingID (training.trainingID);
		setTrainingState (training.trainingState);
	}

	void setTrainingID (string id)
	{
		ItemBg.spriteName = getTrainSpriteBgBy (trainingData.trainingID);
	}

	void setTrainingState (int state)
	{
		ItemBtnGo.gameObject.GetComponent<UISprite> ().spriteName = getTrainStateSpriteBy (trainingData.trainingState);
		// Setting both the sprite and the button's normal sprite keeps the icon after hover or
		// press states end.
		ItemBtnGo.gameObject.GetComponent<UIButton> ().normalSprite = getTrainStateSpriteBy (trainingData.trainingState);
	}

	string getTrainSpriteBgBy (string id)
	{
		return "课程-" + id;
	}

	string getTrainStateSpriteBy (int state)
	{
		System.Collections.Generic.Dictionary<int,string> stateSpriteNameDic = new System.Collections.Generic.Dictionary<int,string> ();
		stateSpriteNameDic.Add (0, "课程锁定图标");
		stateSpriteNameDic.Add (1, "开始课程图标");
		stateSpriteNameDic.Add (2, "继续课程图标");
		stateSpriteNameDic.Add (3, "重做课程图标");

		// Only states 0 to 3 have icons; the dictionary indexer throws for any other value.
		return stateSpriteNameDic [state];
	}

	public void gotoTrain ()
	{
		print ("gotoTrain");
		if (trainingData.trainingState != 0) {

			ParentTrainingManager.getInstance ().CurrentTraining = trainingData;
			UmengAnalysis.instance.GameDayEnter(trainingData.trainingID);
			ParentScenesManager.getInstance ().gotoScene (ParentScenesManager.Scene_TrainingInfo);
		}
	}
}
