/*
 * Fills one row of the answer detail list: setData stores an item and its answer code and redraws,
 * showing the yes layout for 1 and the no layout for any other code.
 */
using UnityEngine;

public class UIParentFmlxResultDetailItem : MonoBehaviour {

	public  GameObject objYes;
	public  GameObject objNo;

	public  UILabel lblQuestion_no;
	public  UILabel lblChoise_no;
	public  UILabel lblAnalysis_no;
	public  UILabel lblNoExplain_no;
	public  UILabel lblYesExplain_no;
	public  UILabel lblIndex_no;
	
	public  UILabel lblQuestion_yes;
	public  UILabel lblChoise_yes;
	public  UILabel lblAnalysis_yes;
	public  UILabel lblYesExplain_yes;
	public  UILabel lblIndex_yes;

	public UISprite sptAccept_no;
	public UISprite sptAccept_yes;

	private ParentGameFmlxItem data;
	private int selectedIndex;//1:yes 2:no

	private void refreshUI(){
		if(selectedIndex == 1){
			objYes.SetActive(true);
			objNo.SetActive(false);
			lblQuestion_yes.text = UIUtil.LabelTextBold(data.content);
			lblChoise_yes.text = "可以接受";
			lblAnalysis_yes.text = "此时你的心情是正向的";
			lblYesExplain_yes.text = UIUtil.LabelTextBold(data.tipsYes);
			lblIndex_yes.text = "" + (data.index+1);

			// The collider is 530 high, 20 less than the 550 spacing the detail list uses for yes
			// rows, so hit areas of neighbouring rows do not overlap.
			Vector3 vec3 = gameObject.GetComponent<BoxCollider>().size;
			vec3.y = 530;
			gameObject.GetComponent<BoxCollider>().size = vec3;

			sptAccept_yes.spriteName = "接受";

		}else{
			objYes.SetActive(false);
			objNo.SetActive(true);
			lblQuestion_no.text = UIUtil.LabelTextBold(data.content);
			lblChoise_no.text = "不可以接受";
			lblAnalysis_no.text = "此时你的心情是负向的";
			lblNoExplain_no.text = UIUtil.LabelTextBold(data.tipsNo);
			// The no layout shows the yes explanation beside the no explanation, so both readings
			// are visible.
			lblYesExplain_no.text = UIUtil.LabelTextBold(data.tipsYes);
			lblIndex_no.text = "" + (data.index+1);

			Vector3 vec3 = gameObject.GetComponent<BoxCollider>().size;
			// 838 is 20 less than the 858 spacing the list uses for rows with any other answer.
			vec3.y = 838;
			gameObject.GetComponent<BoxCollider>().size = vec3;

			sptAccept_no.spriteName = "不接受";
		}
	}

	/// <summary>
	/// Call once after the prefab is instantiated; refreshUI reads data directly, so a null item
	/// throws a NullReferenceException.
	/// </summary>
	public  void setData(ParentGameFmlxItem _data, int _selectedIndex){
		data = _data;
		selectedIndex = _selectedIndex;
		refreshUI();
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
