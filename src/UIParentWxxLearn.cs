/*
 * Learning screen for Wxx. Six labels show the manager's learn items under the keys "1" to "6",
 * and six play buttons each play a voice clip. The clip comes from audio_women, which must hold at
 * least six clips. While a clip plays, isPlaying blocks further taps and the button's sound icon
 * animates. A timed call then stops the animation and clears the flag. Next sets the current game
 * ID to "7" and starts the Gsbl game.
 */
using UnityEngine;

public class UIParentWxxLearn : MonoBehaviour {

	public AudioClip[] audio_women;
	public AudioClip[] audio_man;

	private UISpriteAnimation soundAni;
	
	private bool isPlaying;

	void Start () {
		isPlaying = false;
		
		// Every object tagged ANIMATION must carry a UISpriteAnimation, or this throws. Pausing
		// them keeps all the sound icons still until their clip plays.
		GameObject[] aniObjArr = GameObject.FindGameObjectsWithTag("ANIMATION");
		foreach(GameObject aniObj in aniObjArr){
			aniObj.GetComponent<UISpriteAnimation>().Pause();
		}

		freshUI();
		NetTest.getTrainingProgress();
	}
	
	void Update () {
		
	}
	
	private void freshUI()
	{
		// The scene objects must be named Label_content_1 to 6 and Button_play_1 to 6, because
		// Find returning null would throw here.
		for (int i = 1; i <= 6; i++) {
			GameObject goLabel = GameObject.Find ("Label_content_"+i);
			goLabel.GetComponent<UILabel>().text = UIUtil.LabelTextBold(ParentGameWxxManager.getInstance ().learnItemList.getValue(""+i).content);
			GameObject goButon = GameObject.Find ("Button_play_"+i);
			UIEventListener.Get(goButon).onClick = playClick;
		}
	}

	
	
	private void playClick(GameObject button)
	{
		if (isPlaying) {
			return;
		}
		
		Debug.Log ("GameObject " + button.name);
		// The clip number is the third underscore-separated part of the button name, so
		// "Button_play_3" plays audio_women[2].
		int clipNumber = int.Parse (button.name.Split (new char[]{'_'}) [2]);
		AudioClip[] acArr = audio_women;
		
		AudioSource.PlayClipAtPoint (acArr [clipNumber - 1], transform.localPosition);
		
		soundAni = button.transform.FindChild ("ani_sound").gameObject.GetComponent<UISpriteAnimation> ();
		
		// The stop call is scheduled for the clip's length in seconds, which frees the screen for
		// the next tap once the audio ends.
		Invoke ("stopPlayAni", acArr [clipNumber-1].length);
		
		soundAni.Play ();
		
		isPlaying = true;
	}
	private void stopPlayAni()
	{
		soundAni.Pause ();
		isPlaying = false;
	}



	public void nextDown()
	{
			ParentTrainingManager.getInstance().CurrentTraining.CurrentGameID = "7";
			ParentGameManager.getInstance().startGameGsbl();
	}
}
