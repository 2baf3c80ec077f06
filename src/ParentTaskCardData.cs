/*
 * Parses one comma-separated task card row into id, title, numeric ratings, push timing, two
 * descriptions and a picture name.
 */
using UnityEngine;


/// <summary>
/// 任务卡信息
/// </summary>
public class ParentTaskCardData {
	public int ID;
	public string title;//标题
	public float difficultyValue;//任务难度
	public float intimacyValue;//亲近数值
	public float insistValue;//坚持数值
	public float score;//分数

	public int pushDay;
	public int pushMouthNum;

	public string des_1;
	public string des_2;

	public string picName;

	public ParentTaskCardData(){
	}

	/// <summary>
	/// 根据字符串初始化信息
	/// </summary>
	/// <param name="sData">S data.</param>
	public void initWithStr(string sData){
		string[] szResult = sData.Split (new char[]{','});
		ID = int.Parse (szResult [0]);
		title = szResult [1];
		difficultyValue = float.Parse (szResult [2]);
		intimacyValue = float.Parse (szResult [3]);
		insistValue = float.Parse (szResult [4]);
		score = float.Parse (szResult [5]);
		// Columns 6 and 7 are skipped, so a row needs at least 12 columns. Column 8 joins push day
		// and month count with '_'; for example, "3_1" gives pushDay 3 and pushMouthNum 1.
		string[] dayStr = szResult [8].Split ('_');
		pushDay = int.Parse (dayStr [0]);
		pushMouthNum = int.Parse (dayStr [1]);
		des_1 = szResult [9];
		des_2 = szResult [10];
		picName = szResult [11];
	}
}
