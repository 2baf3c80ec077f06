/*
 * Parses one CSV line "itemID,problemID,content" into an unselected item; content ends at the next
 * comma.
 */
using System;
using UnityEngine;


public class ParentAppStartTestItem
{
	public int itemID;
	public int problemID;
	public string content;
	public bool bSelected;

    public ParentAppStartTestItem(string dataStr)
    {
		this.initWithStr (dataStr);
    }

	private void initWithStr (string dataStr)
	{
		string[] items = dataStr.Split (',');
		itemID = int.Parse (items [0]);
		problemID = int.Parse (items [1]);
		content = items [2];
		bSelected = false;
	}
}
