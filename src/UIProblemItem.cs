/*
 * Holds one problem category's list index, ID and name, and shows the name as both the sprite and
 * the button's normal sprite.
 */
using UnityEngine;

public class UIProblemItem : MonoBehaviour
{
	public int ProblemIndex ;
	public int ProblemID;//问题的枚举号
	public string ProblemName;
	
	public string ProblemSpriteName;

	public UISprite uiSprite;


	public UIButton uiButton;


	// Use this for initialization
	void Start ()
	{
		// setProblem needs uiSprite and uiButton to be set when it runs; Start replaces them with
		// this object's own components.
		uiSprite = gameObject.GetComponent<UISprite>();
		uiButton = gameObject.GetComponent<UIButton>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	public void setProblem(int index,int id,string problemName){
		ProblemIndex = index ;
		ProblemID = id ;
		ProblemName = problemName ;
		
		ProblemSpriteName = problemName;
		uiSprite.spriteName = ProblemSpriteName;
		uiButton.normalSprite = ProblemSpriteName;
	}
}
