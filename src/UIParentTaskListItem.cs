using UnityEngine;

public class UIParentTaskListItem : MonoBehaviour
{
	public GameObject goFinish;
	public UITexture textureCard;
	public UILabel lblTitle;
	ParentTaskCard data;
		// Use this for initialization
		void Start ()
		{
		refreshUI ();
		UIEventListener.Get (gameObject).onClick = onClick;

		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}

		void refreshUI ()
		{
				goFinish.SetActive (data.isCompleteToday);
				lblTitle.text = UIUtil.LabelTextBold(data.taskData.title);
		//切换图片 title = 游戏任务卡_箬黍
#if PARENT_ANZHI
			if (ParentTaskCardManager.getInstance().taskCardList.ContainsKey(data.ID))
			{
				UnityEngine.MonoBehaviour.print("taskcard1/" + data.taskData.title);
				textureCard.mainTexture  = (Texture2D)Resources.Load("taskcard/任务卡_" + data.taskData.title, typeof(Texture2D));
			}
			else 
			{
				textureCard.mainTexture  = (Texture2D)Resources.Load("taskcard1_gray/" + data.taskData.title, typeof(Texture2D));
				
			}
#else
		if (ParentTaskCardManager.getInstance().taskCardList.ContainsKey(data.ID))
		{
			MonoBehaviour.print("taskcard1/" + data.taskData.title);
		textureCard.mainTexture  = (Texture2D)Resources.Load("taskcard1/" + data.taskData.title, typeof(Texture2D));
		}
		else 
		{
		textureCard.mainTexture  = (Texture2D)Resources.Load("taskcard1_gray/" + data.taskData.title, typeof(Texture2D));

		}
#endif
        }

		public void setData (ParentTaskCard _data)
		{
				this.data = _data;
		}

		public void onClick (GameObject go)
		{
				if (ParentTaskCardManager.getInstance().taskCardList.ContainsKey(data.ID) )
				{

						ParentTaskCardManager.getInstance ().currentTaskCard = data;
						
						print (ParentTaskCardManager.getInstance ().currentTaskCard.taskData.title);
						UIParentTaskCard.showMode = 0;
						ParentScenesManager.getInstance ().gotoScene (ParentScenesManager.Scene_TaskCard);
				}
		}
}
