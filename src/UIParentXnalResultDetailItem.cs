using UnityEngine;

/// <summary>
/// Shows one Xnal result row. setData stores the item and its 1-based position and then fills the
/// labels. The row shows the easy panel with one word for difficulty 1 and the hard panel with two
/// words for any other difficulty. Each panel lists the correct type and words against the chosen
/// ones, with a right or wrong sprite.
/// </summary>
public class UIParentXnalResultDetailItem : MonoBehaviour {

	public UILabel lblIndex;
	public UILabel lblTitle;
	
	public GameObject goEasy;
	public GameObject goHard;
	
	
	public UILabel lblRightContent_easy;
	public UILabel lblYourContent_easy;
	
	public UISprite sptRight_easy;
	
	public UILabel lblRightContent_hard;
	public UILabel lblYourContent_hard;
	
	public UISprite sptRight_hard;
	
	public UILabel lblExplain;
	
	private ParentGameXnalItem data;
	int index;
	
	void refreshUI()
	{
		
		lblIndex.text = ""+index;
		lblTitle.text = UIUtil.LabelTextBold(data.title);
		// The easy branch reads index 0 of both word lists, so each must hold at least one entry.
		if (data.difficulty == 1) {
			goEasy.SetActive(true);
			goHard.SetActive(false);
			// The expected text is the type followed by the word, separated by a space.
			lblRightContent_easy.text = UIUtil.LabelTextBold(data.emotionType + " "+ data.emotionWords[0]);
			lblYourContent_easy.text = UIUtil.LabelTextBold(data.emotionTypeSelected + " "+  data.emotionWordsSelected[0]);
			sptRight_easy.spriteName = data.isSelectedRight? "正确":"错误";
			
		}else
		{
			goEasy.SetActive(false);
			goHard.SetActive(true);
			// The hard branch reads indexes 0 and 1 of both lists, and a list with fewer than two
			// entries throws.
			lblRightContent_hard.text =  UIUtil.LabelTextBold(data.emotionType + " "+data.emotionWords[0] + " " + data.emotionWords[1]);
			lblYourContent_hard.text = UIUtil.LabelTextBold(data.emotionTypeSelected + " "+ data.emotionWordsSelected[0] + " " + data.emotionWordsSelected[1]);
			sptRight_hard.spriteName = data.isSelectedRight? "正确":"错误";
		}
		
		lblExplain.text = UIUtil.LabelTextBold(data.explain);
	}
	
	public void setData(ParentGameXnalItem _data,int _index)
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
