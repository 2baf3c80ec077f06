using UnityEngine;

/// <summary>
/// Shows one Wtpgs dialogue line. Assigning talkData sets the text and chooses the expression
/// sprite, which is a prefix for the speaker followed by the expression name for the line's
/// expressionID. The child speaker, type 0, uses "boy-" when the user's Sex is 1 and "girl-" for
/// any other value. A talk type other than 0, 1 or 2 leaves the previous sprite in place.
/// </summary>
public class UIWtpgsTalkItem : MonoBehaviour {
	
	public UISprite sptExpression;
	public UILabel lblContent;
	
	private ParentGameWtpgsTalkItem _talkData;
	public DictionaryList<int,string> ExpressIDStrDic;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public ParentGameWtpgsTalkItem talkData {
		set {
			_talkData = value;
			//talktype 0:男孩， 1，爸爸，2，妈妈
			//sex 1:男 2：女
			if (_talkData.talkType == 0) {
				sptExpression.spriteName = ((ParentUser.getInstance().Sex==1)?"boy-":"girl-") + getExpressionStr(_talkData.expressionID);
			} else if (_talkData.talkType == 1) {
				sptExpression.spriteName = "father-" + getExpressionStr(_talkData.expressionID);
			} else if (_talkData.talkType == 2) {
				sptExpression.spriteName = "mother-" + getExpressionStr(_talkData.expressionID);
			}
			
			lblContent.text = UIUtil.LabelTextBold(_talkData.content);
		}
	}
	
	
	public string getExpressionStr(int _expressionID)
	{
		// The map is filled lazily on the first call and reused after that. Each UserExpression
		// string must hold a name, a ':' and an integer ID, so "smile:3" lets ID 3 resolve to
		// "smile". A non-numeric ID throws.
		if (ExpressIDStrDic == null) {
			ExpressIDStrDic = new DictionaryList<int,string>();
			foreach(string expressionStr in ParentHallData.UserExpression)
			{
				string[] expressionStrArr = expressionStr.Split(new char[]{':'});
				ExpressIDStrDic.Add(int.Parse(expressionStrArr[1]), expressionStrArr[0]);
			}
		}
		return ExpressIDStrDic.getValue(_expressionID);
		
	}
	
	
	
}
