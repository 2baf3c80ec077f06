/*
 * Parses one comma-separated dialogue row into a tree node: answer texts, button text, question,
 * task ids, value, child ids and result id. isRoot is read from the node id, and isLeaf from the
 * child list.
 */
using UnityEngine;
using System.Collections.Generic;

public class ParentTreeNode {
	public int talkId;
	public int nodeId;
	string answerTalkContent;//！注意  年龄6-12 "|"来分割  6-9 & 9-12 
	public string[] answerTalkList;//答案列表 年龄6-12 分割
	public string answerBtnContent;//按钮文案
	public string questionConetnt;

	public int answerExpressionID;
	public int value;

	public List<int> taskIdList;
	public List<int> childNodeIDList;

	public bool isShowConfirm;
	public string confirmContent;

	public int resultID;
	
	public ParentTreeNode(){

	}

	/// <summary>
	/// 是否根节点
	/// </summary>
	public bool isRoot{
		get{ return nodeId==1;}
	}
	/// <summary>
	/// 是否叶子节点
	/// </summary>
	public bool isLeaf{
		get{ return childNodeIDList.Count<=0;}
	}

	/// <summary>
	/// 加载
	/// </summary>
	/// <param name="s">S.</param>
	public void initNodeWithStr(string s){
		Debug.Log (s);
		string[] szResult = s.Split (new char[]{','});
		talkId = int.Parse (szResult [0]);
		nodeId = int.Parse (szResult [1]);
		answerTalkContent = szResult [2];
		// Splits the answer text on '|'. A text without '|' gives a one-item array.
		answerTalkList = answerTalkContent.Split(new char[]{'|'});
		answerBtnContent = szResult [3];
		questionConetnt = szResult [4];
		// Columns 5 and 7 are '|'-joined id lists; for example, "3|8" gives [3, 8]. A blank column
		// gives an empty list, so a blank column 7 makes the node a leaf.
		taskIdList = handleStrArray(szResult[5]);
		value = int.Parse( szResult [6]);
		childNodeIDList = handleStrArray(szResult[7]);
		resultID = int.Parse(szResult[8]);

	}

	List<int> handleStrArray(string s){
		List<int> contentIdList = new List<int> ();
		if (s.Trim ().Length > 0) {
			string[] szResult = s.Split (new char[]{'|'});
			foreach (string su in szResult) {
				contentIdList.Add(int.Parse(su));
			}
		}
		return contentIdList;
	}
}
