/*
 * Scrolls a label through a list of strings, one entry per pass of a position tween, and restarts
 * the tween a second after each pass ends.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIFlowText : MonoBehaviour
{
	List<string> contentList;
	int showIndex;
	public UILabel label;
	public TweenPosition twPos;

	public void show (List<string> _list)
	{
		showIndex = 0;
		contentList = _list;
		label.text = contentList [showIndex];
	}

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{

	}

	public void onLabelFlowFinish ()
	{
		print ("...onLabelFlowFinish...");
		// This wraps at the last entry, so with three entries the index runs 0, 1, 2, 0.
		if (showIndex >= contentList.Count - 1) {
			showIndex = 0;
		} else {
			showIndex++;
		}

		label.text = contentList [showIndex];

		Invoke ("enableFlowText", 1);

		Vector3 v3 = label.transform.localPosition;
		v3.x = 700;
		label.transform.localPosition = v3;
	}

	public void enableFlowText ()
	{
		twPos.ResetToBeginning ();
		twPos.Play ();
	}
}
