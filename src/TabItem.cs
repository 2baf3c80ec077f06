/*
 * A tab button that passes clicks to its TabManager along with its tabIndex. Each time BSelected
 * is set, it swaps the UISprite on the same object between the selected and unselected sprite
 * names.
 */
using UnityEngine;

public class TabItem : MonoBehaviour {

	public int tabIndex;
	public string spriteNameSelected ;
	public string spriteNameUnSelected ;
	public TabManager tabManager;
	
	private bool bSelected;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick() {
		tabManager.OnTabItemSelected (tabIndex);
	}

	public bool BSelected{
		get{
			return bSelected;
		}
		set {
			bSelected=value;
			freshUI();
		}
	}

	private void freshUI(){
		gameObject.GetComponent<UISprite>().spriteName=bSelected?spriteNameSelected:spriteNameUnSelected;
	}
}
