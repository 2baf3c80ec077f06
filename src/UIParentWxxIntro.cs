/*
 * Intro screen whose Next button logs code 1 for game 6 and opens the Wxx game scene.
 */
using UnityEngine;

public class UIParentWxxIntro : MonoBehaviour {

	void Start () {

	}

	void Update () {
	}

	public void NextBtnDown()
	{
		LogRecord.gameRecordLog_6(1, null);
		ParentScenesManager.getInstance ().gotoScene(ParentScenesManager.Scene_GameWxx);
	}

}
