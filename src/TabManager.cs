/*
 * Keeps one selected tab among the TabItem children. Choosing an index marks each child with a
 * matching tabIndex as selected and all others as unselected, then invokes callback. Start does
 * this for selectedIndex, so callback must be assigned before Start runs.
 */
using UnityEngine;

public class TabManager : MonoBehaviour {
	
	public delegate void CallBack( int index );

	public TabManager.CallBack callback;
	public int selectedIndex=0;

	// Use this for initialization
	void Start () {
		OnTabItemSelected (selectedIndex);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnTabItemSelected(int index){
		selectedIndex = index;
		TabItem[] items = gameObject.GetComponentsInChildren<TabItem> ();
		foreach(TabItem t in items)
		{
			if (t.tabIndex == index) {
				t.BSelected = true;
			} else {
				t.BSelected = false;
			}
		}

		callback (index);
	}
}
