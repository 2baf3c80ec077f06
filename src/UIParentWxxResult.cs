using UnityEngine;

/// <summary>
/// Result screen for Wxx. It shows the user's profile sprite and either the right or the wrong
/// panel, based on the manager's isRight. A single clip plays with a sound animation, and isPlaying
/// blocks overlapping playback until a call timed to the clip length clears it. Next logs code 3
/// and requests the game 6 content. The learn scene opens only when the GAME6_CONTENT event
/// arrives, and that handler is registered in Start and removed in OnDestroy.
/// </summary>
public class UIParentWxxResult : MonoBehaviour {

	public GameObject userProfileGo;

	public UISpriteAnimation soundAni;
	public GameObject rightResultGo;
	public GameObject wrongResultGo;
	
	public AudioClip ac;

	private bool isPlaying;

	void Start () {
		isPlaying = false;
		refreshUI ();
		ParentEventManager.Instance.AddEvent(ParentConstData.EventNames.GAME6_CONTENT, gameContentReturn);
	}

	void OnDestroy() {
		Debug.Log("destroy");
		ParentEventManager.Instance.RemoveEvent(ParentConstData.EventNames.GAME6_CONTENT, gameContentReturn);
	}

	void Update () {
	}

	void refreshUI()
	{
		userProfileGo.GetComponent<UISprite> ().spriteName = ParentUser.getInstance ().ProfileStr;

		if (ParentGameWxxManager.getInstance ().isRight) {
			rightResultGo.SetActive(true);
			wrongResultGo.SetActive(false);
		}else{
			rightResultGo.SetActive(false);
			wrongResultGo.SetActive(true);
		}
		// The animation starts paused and runs only while the clip plays.
		soundAni.Pause ();
	}

	public void playRightSoundDown()
	{
		if (isPlaying) {
			return;
		}

		AudioSource.PlayClipAtPoint (ac, transform.localPosition);
		soundAni.Play ();
		
		Invoke ("stopPlayAni", ac.length);
		
		print ("音效时间:" + ac.length);
		
		isPlaying = true;
	}

	private void stopPlayAni()
	{
		soundAni.Pause ();
		isPlaying = false;
	}

	public void nextDown()
	{
		LogRecord.gameRecordLog_6(3, null);
		NetTest.game6Content();
	}

	void gameContentReturn(string strEvent,string args)
	{
		ParentScenesManager.getInstance ().gotoScene(ParentScenesManager.Scene_GameWxxLearn);
	}
}
