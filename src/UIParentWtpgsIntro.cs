using UnityEngine;

/// <summary>
/// Intro screen; the button loads the game scene.
/// </summary>
public class UIParentWtpgsIntro : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void NextBtnDown() {
        ParentScenesManager.getInstance().gotoScene(ParentScenesManager.Scene_GameWtpgs);
    }
}
