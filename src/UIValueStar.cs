/*
 * Shows a rating as a row of star sprites. refreshUI first resets every sprite according to
 * showType, then fills stars in proportion to currentNum over maxNum. For showType 0 it also
 * switches one star to the half sprite when the leftover fraction is above 0.3. setCurrentNum caps
 * its value at maxNum and redraws.
 */
using UnityEngine;

public class UIValueStar : MonoBehaviour {
    public int showType;
	public UISprite[] starSprites;
    public string[] starSpriteNames;

	public float currentNum = 0; 
	public float maxNum = 1f;

	// Use this for initialization
	void Start () {
        refreshUI();
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void setCurrentNum(int _currentNum){
		currentNum = _currentNum;
		// Values above maxNum are capped; values below zero pass through unchanged.
		if (currentNum > maxNum) {
			currentNum = maxNum;		
		}
		refreshUI ();
	}

	public void refreshUI(){
		clearStartSprite ();
		float _percent = currentNum / maxNum;
		float _eachNum = 1f / starSprites.Length;
        float _showlevel = _percent / _eachNum;
		// The loop runs while i < _showlevel. Example: 5 stars with currentNum 0.7 and maxNum 1
		// give level 3.5, so stars 0 to 3 are filled, and the check below turns star 3 into a half
		// star.
		for (int i = 0; i < _showlevel; i++) {
			starSprites[i].enabled = true;
            starSprites[i].spriteName = starSpriteNames[0];
		}
        // The half sprite goes only on the star just past the whole part, the last star included.
        if (showType == 0 && (_showlevel - (int)_showlevel > 0.3) && (_showlevel < starSprites.Length))
        {
            starSprites[(int)_showlevel].spriteName = starSpriteNames[1];
        }
	}

	private void clearStartSprite(){
        // Case 0 sets the empty sprite, case 1 sets sprite 1, and case 2 hides every star. Any
        // other showType leaves the sprites unchanged.
        switch (showType) { 
            case 0:
                for (int i = 0; i < starSprites.Length; i++)
                {
                    starSprites[i].spriteName = starSpriteNames[2];
                }
                break;
            case 1:
                for (int i = 0; i < starSprites.Length; i++)
                {
                    starSprites[i].spriteName = starSpriteNames[1];
                }
                break;
            case 2:
                for (int i = 0; i < starSprites.Length; i++)
                {
                    starSprites[i].enabled=false;
                }
                break;
        }
	}
}
