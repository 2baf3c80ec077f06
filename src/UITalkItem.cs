/*
 * One dialogue line: assigning talkData picks an expression sprite by speaker type and fills the
 * text label.
 */
using UnityEngine;

public class UITalkItem : MonoBehaviour
{

    public UISprite sptExpression;
    public UILabel lblContent;
    private ParentTalkItem _talkData;
	public DictionaryList<int,string> ExpressIDStrDic ;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    public ParentTalkItem talkData
    {
        set
        {
            _talkData = value;
            
            // Type 0 uses the boy or girl prefix by ParentUser.Sex, where 1 gives boy; type 1 uses
            // the father prefix and type 2 the mother prefix. Any other type leaves the sprite as
            // it was.
            if (_talkData.talkType == 0)
            {
                sptExpression.spriteName = (ParentUser.getInstance().Sex == 1 ? "boy-" : "girl-") + getExpressionStr(_talkData.expressionID);
            }
            else if (_talkData.talkType == 1)
            {
                sptExpression.spriteName = "father-"+getExpressionStr(_talkData.expressionID);
            }
            else if (_talkData.talkType == 2)
            {
                sptExpression.spriteName = "mother-" + getExpressionStr(_talkData.expressionID);
			}
			lblContent.text = UIUtil.LabelTextBold(_talkData.content);
        }
    }
	
	public string getExpressionStr(int _expressionID){
		// The ID-to-name table is built only once, from ParentHallData.UserExpression entries of
		// the form name:id, so an entry x:3 maps 3 to x.
		if(ExpressIDStrDic==null)
		{
			ExpressIDStrDic = new DictionaryList<int, string> ();
			foreach(string expressionStr in ParentHallData.UserExpression)
			{
				string[] expressionStrArr = expressionStr.Split(':');
				ExpressIDStrDic.Add (int.Parse(expressionStrArr[1]),expressionStrArr[0]);
			}
		}
		return ExpressIDStrDic.getValue (_expressionID);
	}

}
