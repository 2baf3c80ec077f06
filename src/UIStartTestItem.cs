/*
 * A toggleable question button: ItemID sets and sizes its content sprite, and each click flips the
 * selection, redraws the background and writes the new state to ParentAppStartTest's item with the
 * same ID.
 */
using UnityEngine;

public class UIStartTestItem : MonoBehaviour
{
	private int itemID;//预设编号
	private bool bSelected ;//当前按下或者选中

	public UISprite spriteContent;
	
	// Use this for initialization
	void Start ()
	{
		freshUI();
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	void OnClick(){
		print ("onclick") ;
		BSelected = !BSelected ;
		
		//更新相应的列表。
		ParentAppStartTest.getInstance().itemList.getValue(ItemID).bSelected = BSelected ;
	}

	public int ItemID
	{
		get{ return itemID;}
		set{ 
			itemID = value ;
			
			spriteContent.spriteName = "问题-"+itemID ;

			//resize
			spriteContent.MakePixelPerfect() ;
		}
	}

	public bool BSelected
	{
		get{ return bSelected ;}
		set{
			bSelected = value ;
			freshUI() ;
		}
	}
	
	
	private void freshUI(){
		this.GetComponent<UISprite>().spriteName = (bSelected?"问题按钮-选中":"问题按钮")  ;
	}
}
