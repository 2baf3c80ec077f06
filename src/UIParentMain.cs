/*
 * Main-menu controller. It keeps the screen awake, initialises the voice SDK and logs into it on
 * every Awake, reports the scene as loaded, and sends each menu button to its scene.
 */
using UnityEngine;

public class UIParentMain : MonoBehaviour
{

		// Use this for initialization
		void Awake ()
		{
				Screen.sleepTimeout = SleepTimeout.NeverSleep;
				
				// Login builds its data from the nickname and id held by ParentUser, so these must
				// already be set.
				Yunwa.getInstance ().init ();
				Yunwa.getInstance ().login ();
		}

		void Start ()
		{

				ParentScenesManager.getInstance ().SceneLoaded ();
				ParentDayProgressManager.getInstance ().isInDayProgress = false;
				refreshUI ();
    
							
		}

	
		// Update is called once per frame
		void Update ()
		{
	
		}


		void refreshUI ()
		{
	
		}

		public void dayLessionDown ()
		{
				print ("dayLession...");
				// The daily-lesson button and the training button both go to Scene_Training.
				ParentScenesManager.getInstance ().gotoScene (ParentScenesManager.Scene_Training);
		}

		public void testDown ()
		{
				print ("test...");
				ParentScenesManager.getInstance ().gotoScene (ParentScenesManager.Scene_TestList);


		}

		public void trainingDown ()
		{
				print ("training...");
				ParentScenesManager.getInstance ().gotoScene (ParentScenesManager.Scene_Training);
		}

		public void taskDown ()
		{
				print ("task...");
				ParentScenesManager.getInstance ().gotoScene (ParentScenesManager.Scene_TaskList);
		}
}
