using UnityEngine;

public class UIParentPercent : MonoBehaviour
{
	public UISprite sptPercent;

	public UILabel lblPercent;
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	private void refershUI ()
	{
	}

	/// <summary>
	/// The input runs from 0 to 1; the fill shrinks as it grows, so 0.25 shows 25% with a 0.75
	/// fill.
	/// </summary>
	public void setPercent (float _percent)
	{
		sptPercent.fillAmount = 1 - _percent;
		// The cast truncates, so 0.999 shows as 99%.
		lblPercent.text = UIUtil.LabelTextBold ((int)(_percent * 100) + "%");
	}
}
