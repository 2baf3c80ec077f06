using UnityEngine;

/// <summary>
/// One selectable emotion-word button. Each tap toggles its selection, redraws it, adjusts the
/// static ItemSelectedCount shared by every instance, and broadcasts GAME_XNAL_ITEM_CLICK with
/// "itemID_group". Every live item, the sender included, handles that event in otherItemClicked. In
/// single mode, the other selected items of the same group drop their selection. In multi mode,
/// they drop it only while the shared count is above maxSelecteNum. The background sprite name is
/// built from the group number and one of three states: selected, normal or disabled.
/// </summary>
public class UIParentXnalChoseItem : MonoBehaviour {
	
	/// <summary>
	/// This count is shared by all instances and kept across screens, so the owning screen must
	/// zero it whenever it resets the items.
	/// </summary>
	public static int ItemSelectedCount = 0;
	
	
	public bool isSelected;
	public int itemID;
	
	public UISprite sptBg;
	public bool isSingleMode = true;//false:multiMode
	public int group = 1;
	
	private bool isEnable = true;
	public int maxSelecteNum = 2;
	
	void Start () {
		refreshUI ();
		ParentEventManager.Instance.AddEvent (ParentConstData.EventNames.GAME_XNAL_ITEM_CLICK, otherItemClicked);
	}
	
	void OnDestroy() {
		Debug.Log("destroy");
		ParentEventManager.Instance.RemoveEvent (ParentConstData.EventNames.GAME_XNAL_ITEM_CLICK, otherItemClicked);
	}
	
	void Update () {
		
	}
	
	public void refreshUI()
	{
		if (isEnable) {
			if(isSelected)
			{
				sptBg.spriteName = "情绪按钮-第"+group+"排-选中态";
				// The button's normal sprite is updated as well, so the sprite stays after hover
				// or press.
				sptBg.GetComponent<UIButton>().normalSprite = sptBg.spriteName;
			}else{
				sptBg.spriteName = "情绪按钮-第"+group+"排-常态";
				sptBg.GetComponent<UIButton>().normalSprite = sptBg.spriteName;
			}
		}else{
			//disable show gray
			sptBg.spriteName = "情绪按钮-第"+group+"排-灰态";
			sptBg.GetComponent<UIButton>().normalSprite = sptBg.spriteName;
		}
	}
	
	public void onButtonDown()
	{
		// A disabled item ignores taps and sends no event.
		if (isEnable) {
			isSelected = !isSelected;
			
			refreshUI ();
			if(isSelected)
				ItemSelectedCount++;
			else{
				// The decrement is guarded here so the count cannot go below zero, but the
				// deselects in otherItemClicked do not check this.
				if(ItemSelectedCount >= 1)
					ItemSelectedCount--;
			}

			
			print ("ItemSelectedCount:" + ItemSelectedCount);
			
			ParentEventManager.Instance.SendEvent (ParentConstData.EventNames.GAME_XNAL_ITEM_CLICK, ""+itemID+"_"+group);
		}
	}
	
	// MARK : externl setter and getter
	
	public bool IsEnable {
		// The setter clears the selection without changing ItemSelectedCount, so callers have to
		// reset the count themselves.
		set {
			isEnable = value;
			isSelected = false;
			refreshUI();
		}
		get {
			return isEnable;
		}
	}
	
	private void otherItemClicked(string strEvent,string args)
	{
		string[] strArr = args.Split (new char[]{'_'});
		int _itemID = int.Parse (strArr [0]);
		int _group = int.Parse (strArr [1]);
		// The sender receives its own event too, and the itemID check skips it. An event from
		// another group changes nothing.
		if (isSingleMode) {
			//不相等
			if((_itemID != this.itemID) && (_group == this.group))
			{
				//选中状态
				if(isSelected)
				{
					this.isSelected = false;
					ItemSelectedCount --;
					refreshUI ();
				}
			}
		}else{
			// The count is re-read on each handler call. With a maximum of 2, a third pick makes
			// the count 3, so the first other selected item that gets the event drops to bring it
			// to 2, and the rest keep their selection. Which item drops depends on the order of
			// event delivery.
			if((ItemSelectedCount > this.maxSelecteNum) && (_itemID != this.itemID) && (_group == this.group))
			{
				//选中状态
				if(isSelected)
				{
					this.isSelected = false;
					ItemSelectedCount --;
					refreshUI ();
				}
			}
		}
	}
	
	
}
