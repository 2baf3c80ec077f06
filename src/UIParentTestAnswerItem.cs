using UnityEngine;

/// <summary>
/// One selectable answer row; the parent screen reads answerData on click.
/// </summary>
public class UIParentTestAnswerItem : MonoBehaviour {
    public ParentTestAnswer answerData;
    public UILabel lblAnswer;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void setAnswerData(ParentTestAnswer data) {
        answerData = data;
        lblAnswer.text = answerData.content;
    }

}
