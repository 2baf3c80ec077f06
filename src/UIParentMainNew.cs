/*
 * Main menu that shows training, test and task progress, all read from ParentUserSchedule. Start
 * requests the schedule list and subscribes to SCHEDULELIST; each such event redraws from the
 * singleton. OnDestroy removes that handler so the event no longer reaches this destroyed object.
 * A flag on ParentApp keeps the voice-SDK init and login to one run per app session, not one per
 * scene load.
 */
using UnityEngine;

public class UIParentMainNew : MonoBehaviour
{
		public UIParentPercent trainingPercent;
		public UIParentPercent testPercent;
		public UIParentPercent taskPercent;
		public UILabel lblTraining;


		void Awake ()
		{
				Screen.sleepTimeout = SleepTimeout.NeverSleep;

				if (!ParentApp.getInstance().isYunwaInit) {
						Yunwa.getInstance ().init ();
						Yunwa.getInstance ().login ();
						ParentApp.getInstance().isYunwaInit = true;
				}
		}

		void Start ()
		{
				NetTest.scheduleList ();		
				ParentScenesManager.getInstance ().SceneLoaded ();
				ParentDayProgressManager.getInstance ().isInDayProgress = false;
				// Draws whatever the schedule holds now; userScheduleReturn redraws when
				// SCHEDULELIST is sent.
				refreshUI ();
				ParentEventManager.Instance.AddEvent (ParentConstData.EventNames.SCHEDULELIST, userScheduleReturn);
    
							
		}

	void OnDestroy ()
	{
		print ("destroy");
		ParentEventManager.Instance.RemoveEvent(ParentConstData.EventNames.SCHEDULELIST, userScheduleReturn);
	}

		// Update is called once per frame
		void Update ()
		{
	
		}


		void refreshUI ()
		{
				trainingPercent.setPercent (ParentUserSchedule.getInstance ().trainingSchedule);
				testPercent.setPercent (ParentUserSchedule.getInstance ().testSchedule);
				taskPercent.setPercent (ParentUserSchedule.getInstance ().taskSchedule);
				lblTraining.text = UIUtil.LabelTextBold( ParentUserSchedule.getInstance ().trainingString);
		}

		public void dayLessionDown ()
		{
				print ("dayLession...");
		 
				// The training list is built before the lookup by the user's trainingID, and
				// CurrentTraining is set before the scene change.
				ParentTrainingManager.getInstance ().initTrainingList ();
				ParentTraining training = ParentTrainingManager.getInstance ().trainingList.getValue (ParentUserSchedule.getInstance ().trainingID);
				ParentTrainingManager.getInstance ().CurrentTraining = training;
				// Sends the analytics event "GameDay_" followed by the training id.
				UmengAnalysis.instance.GameDayEnter(training.trainingID);
				ParentScenesManager.getInstance ().gotoScene (ParentScenesManager.Scene_TrainingInfo);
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

		/// <summary>
		/// The event name and args are ignored; every SCHEDULELIST event triggers a full redraw.
		/// </summary>
		void userScheduleReturn (string strEvent, string args)
		{
				refreshUI ();
		}
}
