/*
 * Draws one row of the game-7 list: setContent shows the item's name and number and picks sprites
 * by mode, availability and status, and gotoPlay opens the item's scene when it is enabled.
 */
using UnityEngine;

public class UIParentGsblListItem : MonoBehaviour {
	
	public UILabel lblName;
	public UILabel lblIndex;
	public UISprite sptStart;

	private UIButton uiButton;
	private ParentGameGsblItem data;
	private int index;
	
	void Start () {
		uiButton = this.gameObject.GetComponent<UIButton>();
	}
	
	void Update () {
		
	}

	public void setContent(int _index, ParentGameGsblItem _data){
		index =	_index;
		data = _data;
		lblName.text = data.name;
		lblIndex.text = "" + index;

		// Hard items get grey sprites when disabled, otherwise one colour for status 1 and another
		// for any other status; easy items ignore bEnable when colouring and go by status only.
		if(data as ParentGameGsblItemHard != null){//进阶模式
			if(data.bEnable){
				if(data.status == 1){
					GetComponent<UISprite>().spriteName = "场景列表-进阶模式-深蓝色";
					// normalSprite is set as well, since the button restores that sprite after
					// hover or press.
					GetComponent<UIButton>().normalSprite = "场景列表-进阶模式-深蓝色";
					sptStart.spriteName = "场景列表-开始按钮-深蓝色";
				}else{
					GetComponent<UISprite>().spriteName = "场景列表-进阶模式-紫色";
					GetComponent<UIButton>().normalSprite = "场景列表-进阶模式-紫色";
					sptStart.spriteName = "场景列表-开始按钮-紫色";
				}
			}else{
				GetComponent<UISprite>().spriteName = "场景列表-进阶模式-灰色";
				GetComponent<UIButton>().normalSprite = "场景列表-进阶模式-灰色";
				sptStart.spriteName = "场景列表-开始按钮-灰色";
			}
		}else{//新手模式
			
			if(data.status == 1){
				GetComponent<UISprite>().spriteName = "场景列表-新手模式-蓝色";
				GetComponent<UIButton>().normalSprite = "场景列表-新手模式-蓝色";
				sptStart.spriteName = "场景列表-开始按钮-蓝色";
			}else{
				GetComponent<UISprite>().spriteName = "场景列表-新手模式-青色";
				GetComponent<UIButton>().normalSprite = "场景列表-新手模式-青色";
				sptStart.spriteName = "场景列表-开始按钮-青色";
			}
		}
	}

	public void gotoPlay(){
		// A click on a disabled item does nothing.
		if(data.bEnable){
			UmengAnalysis.instance.GameBegin("7");
			// The item and its own index go to the manager, where the game scene reads them.
			ParentGameGsblManager.getInstance().currentIndex = data.index;
			ParentGameGsblManager.getInstance().currentItem = data;

			if(data as ParentGameGsblItemEasy != null){
				ParentScenesManager.getInstance().gotoScene(ParentScenesManager.Scene_GameGsblEasy);
			}else{
				ParentScenesManager.getInstance().gotoScene(ParentScenesManager.Scene_GameGsblHard);
			}
		}
	}
}
