/*
 * Shows one Wtpgs result row. setData stores the item and its 1-based position and then refreshes
 * every label at once. The labels show the scene, the question, the correct and chosen answers,
 * and the explanation. The mark sprite switches on whether the chosen answer was right.
 */
using UnityEngine;

public class UIParentWtpgsResultDetailItem : MonoBehaviour {

	public UILabel lblIndex;
	public UILabel lblScene;
	public UILabel lblTitle;
	
	public UILabel lblRightContent;
	public UILabel lblYourContent;

	public UISprite sptRight;
	
	public UILabel lblExplain;

	ParentGameWtpgsItem data;
	int index;

	void refreshUI()
	{
		
		// The index is the position passed by the list, starting at 1, and not a field of the
		// data.
		lblIndex.text = ""+index;
		lblScene.text = UIUtil.LabelTextBold(data.sceneName);
		lblTitle.text = UIUtil.LabelTextBold(data.questionConetnt);

		lblRightContent.text = UIUtil.LabelTextBold(data.rightAnswerStr);
		lblYourContent.text = UIUtil.LabelTextBold(data.choiseAnswerStr);
		
		// One of two fixed sprite names is picked from isChoiseRight, and those sprites must exist
		// in the atlas.
		if (data.isChoiseRight) {
			sptRight.spriteName = "正确";
		}else{
			sptRight.spriteName = "错误";	
		}
		
		lblExplain.text = UIUtil.LabelTextBold(data.explain);
	}

	public void setData(ParentGameWtpgsItem _data,int _index)
	{
		data = _data;
		index = _index;
		refreshUI();
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
