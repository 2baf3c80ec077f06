/*
 * Walks a fixed day plan written as "type:data" steps separated by '|' and opens a scene for each
 * step. The single instance splits dayLession when it is built and starts at index -1, so the
 * first nextProgress moves to step 0. Type 3 starts a game, type 4 opens a task card and other
 * types do nothing. After the last step, the main scene is shown.
 */
using UnityEngine;

/// <summary>
/// 根据progress来调度场景
/// </summary>
public class ParentDayProgressManager {

	public static string dayLession = "3:1|4:2|3:2";
	private static ParentDayProgressManager instance;
	public bool isInDayProgress;

	public string[] dayLessionArray;
	
	public int currentIndex = -1;
	
	

	public ParentDayProgressManager ()
	{
		init ();
	}
	
	public static ParentDayProgressManager getInstance ()
	{
		if (instance == null) {
			instance = new ParentDayProgressManager();
		}
		return instance;
	}
	
	public string CurrentProgress {
		get{
			// Valid only after nextProgress has moved currentIndex up from -1.
			return dayLessionArray[currentIndex];
		}
	}
	
	public void nextProgress ()
	{
		if (!isLastProgress ()) {
			currentIndex ++;
			// For the step "4:2", type is 4 and data is "2", so task card 2 is opened.
			int type = int.Parse(CurrentProgress.Split(':')[0]);
			string data = CurrentProgress.Split(':')[1];
			switch (type) {
			case 1:
				
				break;
			case 2:
				
				break;
			case 3:
				startGame(data);
				break;
			case 4:
				startTask(data);
				break;
			default:
				
				break;
			}
		} else {
			ParentScenesManager.getInstance().gotoScene(ParentScenesManager.Scene_Main);
		}
	}
	
	/// <summary>
	/// 训练游戏
	/// </summary>
	/// <param name="data">gameId - "1"或者2</param>
	public void startGame (string data)
	{
		if (data == "1") {
			ParentScenesManager.getInstance().gotoScene(ParentScenesManager.Scene_GameFmlx);	
		} else if (data == "2") {
			ParentScenesManager.getInstance().gotoScene(ParentScenesManager.Scene_GameWtpgsIntro);
		}
	}
	
	public void startTask (string data)
	{
		UIParentTaskCard.showMode = 2;
		ParentTaskCard _taskcard = ParentTaskCardManager.getInstance().newTaskCard(int.Parse(data));
		_taskcard.isCompleteToday = false;
		ParentTaskCardManager.getInstance().currentTaskCard = _taskcard;
		ParentScenesManager.getInstance().gotoScene(ParentScenesManager.Scene_TaskCard);
	}

	public bool isLastProgress ()
	{
		// With the three-step plan this is false at -1, 0 and 1 and true once the index reaches 2.
		if (currentIndex >= dayLessionArray.Length - 1) {
			return true;
		} else {
			return false;
		}
	}
	
	/// <summary>
	/// 初始化
	/// </summary>
	public void init ()
	{
		dayLessionArray = dayLession.Split ('|');
	}
	
}
