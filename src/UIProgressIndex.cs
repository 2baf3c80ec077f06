/*
 * Draws a row of dot sprites, one for each unit of length, centred on this object, and highlights
 * the dot at index. Setting Index destroys every UISprite under the object and builds the row
 * again.
 */
using UnityEngine;

public class UIProgressIndex : MonoBehaviour {

	public GameObject dotItemPrefab;	//点点图标预设体
	public int length;			//点点的数量

	public int spriteDepth=1;

	private int index;			//当前点亮点点的index
	
	// Use this for initialization
	void Start () {
		refreshUI ();
	}
	private static int DOT_ITEM_WIDTH = 42;
	private void refreshUI(){
		for (int i=0; i<length; i++) {
			UISprite sprite= NGUITools.AddChild(gameObject,dotItemPrefab).GetComponent<UISprite>();
			sprite.depth = spriteDepth; 
			if (i==index){
				sprite.spriteName = ("翻页圆点");
			}else{
				sprite.spriteName = ("翻页圆点-灰色");
			}
			Vector3 postion= sprite.transform.localPosition;
			// Dots start at startX and are spaced DOT_ITEM_WIDTH apart. For length 5, startX is
			// -105 and the dots sit at -105, -63, -21, 21 and 63.
			float startX=-((float)DOT_ITEM_WIDTH*length)/2f;
			sprite.transform.localPosition = new Vector3(startX+i*DOT_ITEM_WIDTH, postion.y, postion.z) ;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public int Index{
		get {
			return index;
		}
		set {
			index = value;
			clear();
			refreshUI();
		}
	}
	public void clear(){
		// GetComponentsInChildren also returns components on this object itself, so a UISprite on
		// the root would be destroyed along with the dots.
		UISprite[] sprites = gameObject.GetComponentsInChildren<UISprite>();
		foreach(UISprite sprite in sprites)
		{
			Destroy(sprite.gameObject);
		}
	}
}
