/*
 * Builds a two-column grid of task cards. Start requests the tasks and listens for TASK_GET, and
 * each event clears the old items and rebuilds the grid. Cards from taskCardList come first, then
 * those from taskCardList_all whose ID is not in taskCardList, so no card appears twice.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIParentTaskList : MonoBehaviour
{
		public GameObject taskItemContainer;
		public GameObject taskItemPrefab;
		// Use this for initialization
		void Start ()
		{
				NetTest.taskGet ();
				ParentEventManager.Instance.AddEvent (ParentConstData.EventNames.TASK_GET, userTaskReturn);
		}

	void OnDestroy ()
	{
		print ("destroy");
		ParentEventManager.Instance.RemoveEvent(ParentConstData.EventNames.TASK_GET, userTaskReturn);
	}
	
		// Update is called once per frame
		void Update ()
		{
	
		}

		void refreshList ()
		{
				foreach (UIParentTaskListItem item in taskItemContainer.GetComponentsInChildren<UIParentTaskListItem> ()) {
						// DestroyImmediate removes the old items at once instead of at frame end.
						DestroyImmediate (item.gameObject);
				}

				List<ParentTaskCard> taskArray = new List<ParentTaskCard> ();
		for (int i = 0; i < ParentTaskCardManager.getInstance().taskCardList.Length(); i++) {
						taskArray.Add (ParentTaskCardManager.getInstance().taskCardList.getValueByIndex (i));
			}
		for (int i = 0; i < ParentTaskCardManager.getInstance().taskCardList_all.Length(); i++) {
			ParentTaskCard item = ParentTaskCardManager.getInstance().taskCardList_all.getValueByIndex (i);
			if (!ParentTaskCardManager.getInstance().taskCardList.ContainsKey(item.ID)) {
						taskArray.Add (item);
			}
		}
				
				for (int i = 0; i < taskArray.Count; i++) {
						ParentTaskCard data = taskArray [i];
						UIParentTaskListItem item = NGUITools.AddChild (taskItemContainer, taskItemPrefab).GetComponent<UIParentTaskListItem> ();
						item.setData (data);
						Vector3 position = item.transform.localPosition;
						float widthItem = item.GetComponent<BoxCollider> ().size.x;
						float heightItem = item.GetComponent<BoxCollider> ().size.y;
						float hOffset = 55;
						float vOffset = 75;


						float initX = -((widthItem + hOffset) / 2);
						float initY = 780;

						// Column is i % 2 and row is i / 2 in integer division. With a collider
						// 300 wide, initX is -177.5, so the columns sit at -177.5 and 177.5 around
						// the start position; row r is placed (height + 75) * r below y 780.
						item.transform.localPosition = new Vector3 (initX + position.x + (i % 2) * (widthItem + hOffset), initY - (heightItem + vOffset) * (i / 2), position.z);
				}
		}

		void userTaskReturn (string strEvent, string args)
		{
				refreshList ();
		}
}
