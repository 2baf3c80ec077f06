/*
 * Bottom tab buttons, each of which switches scene through ParentScenesManager; the first tab does
 * nothing when the main scene is already loaded.
 */
using UnityEngine;

public class UIParentBottomTab : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void button0Down(){
		
		if(Application.loadedLevelName != ParentScenesManager.Scene_Main){
			ParentScenesManager.getInstance().gotoScene(ParentScenesManager.Scene_Main);
		}
	}

	public void button1Down(){
		
		ParentScenesManager.getInstance().gotoScene(ParentScenesManager.Scene_Training);
	}

	public void button2Down(){
		
		ParentScenesManager.getInstance().gotoScene(ParentScenesManager.Scene_UserInfo);
	}
}
