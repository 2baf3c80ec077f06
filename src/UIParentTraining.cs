/*
 * Lists training courses. Awake builds the training list, and Start reports the scene as loaded
 * and adds one item per training, stacked downward from y 1000.
 */
using UnityEngine;

public class UIParentTraining : MonoBehaviour
{
		public GameObject listContentGo;
		public GameObject listItemPrefab;
		// Use this for initialization


		void Awake ()
		{
		
				ParentTrainingManager.getInstance ().initTrainingList ();

		}

		void Start ()
		{
				ParentScenesManager.getInstance ().SceneLoaded ();
				refreshList ();

		}

		// Update is called once per frame
		void Update ()
		{
	
		}


		void refreshList ()
		{
		
				for (int i = 0; i < ParentTrainingManager.getInstance().trainingList.Length(); i++) {
						ParentTraining trainingData = ParentTrainingManager.getInstance ().trainingList.getValueByIndex (i);
						UIParentTrainingItem item = NGUITools.AddChild (listContentGo, listItemPrefab).GetComponent<UIParentTrainingItem> ();
						item.setContent (trainingData);
						Vector3 position = item.transform.localPosition;
						// The step is the item sprite's height plus 22, so a height of 200 places
						// items at 1000, 778, 556 and so on.
						item.transform.localPosition = new Vector3 (position.x, 1000 - (item.GetComponent<UISprite>().height + 22)*i, position.z);
				}
		}
}
