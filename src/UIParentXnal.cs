/*
 * Runs the Xnal emotion quiz. The player first picks an emotion type with the buttons under
 * emotionTypeRoot, and only that type's word buttons become usable. The player then picks one word
 * at difficulty 1, or two words at difficulty 2. ParentGameXnalManager holds the current question,
 * the index, the difficulty and the selected type. This screen only collects input and calls
 * setClick, the server log and next on it. Start initialises the manager, builds the word lookup
 * by group, resets the shared selection count and shows the first question. After each answer, the
 * screen either shows the difficulty-1 result panel, submits the whole game, or moves to the next
 * question.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIParentXnal : MonoBehaviour {


	public GameObject emotionWordsRoot;
	public GameObject emotionTypeRoot;
	
	public UILabel lblTitle;
	public UISprite sptChoseTip;
	public UILabel lblIndex;
	
	public GameObject goChoseWord;
	
	public GameObject goResultDifficule1;
	
	/// <summary>
	/// This array keeps the GetComponentsInChildren order, and position i gets the title sprite
	/// EMOTION_WORDS[i].
	/// </summary>
	private UIParentXnalChoseItem[] emotionWordsAllList;
	
	/// <summary>
	/// The word buttons are keyed by their group number, which must equal the emotion type number
	/// that selectedType looks up.
	/// </summary>
	private Dictionary<int,List<UIParentXnalChoseItem>> emotionWordsDic;
	
	private UIToggle[] emotionTypeList;
	
	
	
	void Start () {
		ParentGameXnalManager.getInstance ().init ();
		
		initEmotionType ();
		initEmotionWords ();
		
		//强制清空选中的
		UIParentXnalChoseItem.ItemSelectedCount = 0;
		
		refreshUI ();

		ParentEventManager.Instance.AddEvent (ParentConstData.EventNames.GAME3_RESULT, gameResultReturn);
	}

	void OnDestroy() {
		Debug.Log("destroy");
		ParentEventManager.Instance.RemoveEvent (ParentConstData.EventNames.GAME3_RESULT, gameResultReturn);
	}
	
	
	/// <summary>
	/// Puts the screen back to a blank state for the manager's current question. This means hiding
	/// the panel, unchecking the types, disabling all words, and setting the title and the single-
	/// or double-choice tip by the question's difficulty.
	/// </summary>
	private void refreshUI()
	{
		goResultDifficule1.SetActive (false);
		clearEmotionType ();
		clearEmotionWords ();
		lblTitle.text = UIUtil.LabelTextBold(ParentGameXnalManager.getInstance().currentItem.title);
		if (ParentGameXnalManager.getInstance().currentItem.difficulty == 1) {
			sptChoseTip.spriteName = "条幅2文字-单选";
		}else{
			sptChoseTip.spriteName = "条幅2文字-双选";
		}
		
		// The manager index is 0-based, so index 0 shows as the label prefix followed by 1.
		lblIndex.text = "例"+(ParentGameXnalManager.getInstance ().index + 1);
	}
	
	
	private void initEmotionType()
	{
		emotionTypeList = emotionTypeRoot.GetComponentsInChildren<UIToggle>();
	}
	
	private void clearEmotionType()
	{
		foreach(UIToggle toggle in emotionTypeList)
		{
			toggle.Set (false);
		}
		
		// The word panel stays hidden until a type is chosen.
		goChoseWord.SetActive(false);
	}
	
	/// <summary>
	/// Setting IsEnable to false also clears isSelected and redraws the item in gray. The shared
	/// counter is zeroed here because that setter leaves it alone.
	/// </summary>
	private void clearEmotionWords()
	{
		UIParentXnalChoseItem.ItemSelectedCount = 0;
		foreach(UIParentXnalChoseItem item in emotionWordsAllList)
		{
			item.IsEnable = false;
			item.isSelected = false;
			item.refreshUI ();
		}
	}
	private void initEmotionWords()
	{
		emotionWordsAllList = emotionWordsRoot.GetComponentsInChildren<UIParentXnalChoseItem>();
		for (int i=0; i<emotionWordsAllList.Length; i++) {
			// EMOTION_WORDS must have at least as many entries as there are word buttons, or this
			// throws.
			emotionWordsAllList [i].transform.FindChild ("SpriteTitle").GetComponent<UISprite> ().spriteName = ParentGameXnalManager.EMOTION_WORDS[i];
		}
		
		emotionWordsDic = new Dictionary<int,List<UIParentXnalChoseItem>> ();
		foreach(UIParentXnalChoseItem item in emotionWordsAllList)
		{
			// The first item of a group creates its list, and later items of that group are
			// appended to it.
			if (emotionWordsDic.ContainsKey(item.group)) {
				List<UIParentXnalChoseItem> list = emotionWordsDic[item.group];
				list.Add(item);
				emotionWordsDic[item.group] = list;
			}else{
				List<UIParentXnalChoseItem> list = new List<UIParentXnalChoseItem>();
				list.Add(item);
				emotionWordsDic[item.group] = list;
			}
		}
	}
	
	
	
	void Update () {

	}
	
	public void typeDown(GameObject go)
	{
		// The type is the last character of the button name, so "Type3" gives 3. Only single-digit
		// types can be read this way.
		int type = int.Parse (go.name.Substring(go.name.Length-1,1));
		print ("the selected type is :" + type);
		this.selectedType (type);
	}
	
	public void selectedType(int type)
	{
		// Tapping the type that is already chosen does nothing, so the words picked under it stay
		// selected.
		if (type != ParentGameXnalManager.getInstance().selectedType) {
			ParentGameXnalManager.getInstance().selectedType = type;
			goChoseWord.SetActive (true);
			clearEmotionWords ();
			// A type with no matching word group throws here.
			List<UIParentXnalChoseItem> selectedItems = emotionWordsDic [type];
			foreach (UIParentXnalChoseItem item in selectedItems) {
				item.IsEnable = true;
				item.isSelected = false;
				// Difficulty 1 puts the words in single mode, where picking one deselects the
				// others in its group. Any other difficulty allows multiple picks.
				if (ParentGameXnalManager.getInstance().difficulty == 1) {
					item.isSingleMode = true;
				}else{
					item.isSingleMode = false;
				}
			}
			// All items are redrawn, so the words of the other types show gray.
			foreach (UIParentXnalChoseItem item in emotionWordsAllList) {
				item.refreshUI ();
			}
		}
	}
	
	
	
	public void nextBtnDown()
	{
		int type = ParentGameXnalManager.getInstance().selectedType;
		List<int> selectedWords = getSelectedWords ();
		
		
		// Words stay disabled until a type is chosen, so an empty list also covers the case where
		// no type was picked.
		if (selectedWords.Count <= 0) {
			UIParentComfirm.instance.ShowTips ("请选择情绪和具体情绪词语", null);
			print ("没有选择");
			return;
		} else if (ParentGameXnalManager.getInstance().difficulty == 2 && selectedWords.Count < 2) {
			UIParentComfirm.instance.ShowTips ("请选择两个具体情绪词语", null);
			return;
		}
		
		// The answer is recorded before the end checks, so the manager's state already includes
		// this question when they run.
		ParentGameXnalManager.getInstance ().setClick (type, selectedWords);
		ParentGameXnalManager.getInstance ().serverRecordLod (type, ParentGameXnalManager.getInstance().difficulty, selectedWords);
		// The end of difficulty 1 is checked before the end of the game, so finishing the first
		// stage shows the panel and does not submit.
		if (ParentGameXnalManager.getInstance().isFistStepOver()) {
			goResultDifficule1.SetActive(true);
		}else if(ParentGameXnalManager.getInstance().isOver())
		{
			print ("结束啦，回家收衣服啦....");
			string progressContent = ParentGameXnalManager.getInstance().getProgressContent();
			print ("结束了，显示结果页面" + progressContent);
			
			// The result scene opens from gameResultReturn once the server event arrives, not
			// here.
			NetTest.game3Result(progressContent);
		}else {
			ParentGameXnalManager.getInstance ().next ();
			UIParentXnalChoseItem.ItemSelectedCount = 0;
			refreshUI ();
		}
	}
	
	public List<int> getSelectedWords()
	{
		List<int> emotionWordIDs = new List<int> ();
		foreach(UIParentXnalChoseItem item in emotionWordsAllList)
		{
			if(item.IsEnable && item.isSelected)
			{
				emotionWordIDs.Add (item.itemID);
			}
		}
		return emotionWordIDs;
	}

	/// <summary>
	/// At difficulty 1, the result event only shows the in-scene panel. At any higher difficulty it
	/// opens the result scene.
	/// </summary>
	void gameResultReturn(string strEvent,string args)
	{
		if (ParentGameXnalManager.getInstance ().difficulty == 1) {
			goResultDifficule1.SetActive(true);
		} else {
			ParentScenesManager.getInstance ().gotoScene (ParentScenesManager.Scene_GameXnalResult);
		}

	}
	
	public void nextDifficult()
	{
		// Moves to difficulty 2, where the streak starts again, and then advances to the next
		// question on the same screen.
		ParentGameXnalManager.getInstance().difficulty ++;
		ParentGameXnalManager.getInstance().continueRightNum = 0;
		goResultDifficule1.SetActive (false);
		ParentGameXnalManager.getInstance ().next();
		UIParentXnalChoseItem.ItemSelectedCount = 0;
		refreshUI ();
	}
}
