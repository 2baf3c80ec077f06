/*
 * Drives the Wxx choice screen. Three toggle groups write the picked option number into
 * ParentGameWxxManager, so the answers live in the manager. The private choise fields on this
 * class are not read here. Next refuses to continue until all three choices are set, then logs the
 * progress content and sends it to the server. When the GAME6_RESULT event arrives, the result
 * scene loads. Start subscribes the toggle and event handlers, and OnDestroy removes the same
 * ones.
 */
using UnityEngine;

public class UIParentWxx : MonoBehaviour {
	private int choise1;
	private int choise2;
	private int choise3;
		
	void Start() {
		// A redo starts with no choices, as the toggles show.
		ParentGameWxxManager.getInstance().init();

		UIToggle[] toggles = this.gameObject.GetComponentsInChildren<UIToggle>();
		foreach(UIToggle toggle in toggles) {
			EventDelegate.Add(toggle.onChange, OnToggleValueChange);
		}

		ParentEventManager.Instance.AddEvent(ParentConstData.EventNames.GAME6_RESULT, gameResultReturn);
	}
	
	void OnDestroy () {
		Debug.Log("destroy");
		// These are the same toggles and delegates that Start added, so a destroyed screen gets no
		// more toggle callbacks.
		UIToggle[] toggles = this.gameObject.GetComponentsInChildren<UIToggle>();
		foreach(UIToggle toggle in toggles)
		{
			EventDelegate.Remove(toggle.onChange, OnToggleValueChange);
		}
		ParentEventManager.Instance.RemoveEvent(ParentConstData.EventNames.GAME6_RESULT, gameResultReturn);
	}
	
	void Update () {
	}

	public void NextBtnDown()
	{
        print(ParentGameWxxManager.getInstance().choise1 + "," + ParentGameWxxManager.getInstance().choise2 + "," + ParentGameWxxManager.getInstance().choise3);
		// A choice of 0 means unanswered, so toggle names must never carry index 0.
		if(ParentGameWxxManager.getInstance().choise1 == 0 || ParentGameWxxManager.getInstance().choise2 == 0 || ParentGameWxxManager.getInstance().choise3 == 0)
		{
			UIParentComfirm.instance.ShowTips("请选择全部选项后，才能生成对话",null);
		}
		else
		{
			// The same progress string goes to the local log with code 2 and to the server. The
			// scene changes only when the result event comes back.
			LogRecord.gameRecordLog_6(2,ParentGameWxxManager.getInstance().getProgressContent());
			NetTest.game6Result(ParentGameWxxManager.getInstance().getProgressContent());
		}
	}

	
	void OnToggleValueChange() {
		// Toggles also fire when they are switched off, and those events are ignored here. Only
		// the newly checked toggle records a choice.
		if (UIToggle.current.value) {
			int group = UIToggle.current.group;
			print("group:" + group);
			print("name:" + UIToggle.current.name);
			print("value:" + UIToggle.current.value);
			// The option number is the part of the toggle name after the first underscore, so
			// "Option_3" gives 3. A name without an underscore or with a non-numeric part throws.
			int index = int.Parse(UIToggle.current.name.Split(new char[]{'_'})[1]);
			print("index:" + index);
			// The NGUI toggle group number picks which of the three answers is set. Toggles in any
			// other group are ignored.
			switch (group) {
			case 1:
				ParentGameWxxManager.getInstance().choise1 = index;
				break;
			case 2:
				ParentGameWxxManager.getInstance().choise2 = index;
				break;
			case 3:
				ParentGameWxxManager.getInstance().choise3 = index;
				break;
			}
		}
	}

	private void gameResultReturn(string strEvent,string args)
	{
		ParentScenesManager.getInstance ().gotoScene(ParentScenesManager.Scene_GameWxxResult);
	}
}
