/*
 * One emotion question parsed from the CSV line "id,title,type,words,explain", with the words
 * split on '|'. A single word gives difficulty 1; more than one gives 2.
 */
using UnityEngine;

public class ParentGameXnalItem
{
	public int itemId;
	public string title;
	public string emotionType;
	public string[] emotionWords;
	public int difficulty;
	public string explain;
	public int emotionTypeSelectedIndex;
	public System.Collections.Generic.List<int> emotionWordsSelectedIndex;
	public string emotionTypeSelected;
	public string[] emotionWordsSelected;
	
	public bool isSelectedRight {
		get{
			// An answer counts as right only when the same number of words was chosen and
			// CommonUtil.isTheSame matches the two arrays.
			if (emotionWords.Length == emotionWordsSelected.Length) {
				return CommonUtil.isTheSame (emotionWords, emotionWordsSelected);
			} else {
				return false;
			}
			
		}
	}
	
	public void initFromStr (string s)
	{
		Debug.Log (s);
		string[] strs = s.Split (',');
		itemId = int.Parse (strs [0]);
		title = strs [1];
		emotionType = strs [2];
		emotionWords = strs [3].Split ('|');
		if (emotionWords.Length == 1) {
			difficulty = 1;
		} else {
			difficulty = 2;
		}
		explain = strs [4];
	}
}
