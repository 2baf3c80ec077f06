/*
 * Loads the start-test questions from a CSV table into an ordered dictionary keyed by item id and
 * serves them in pages of PageItemCount. Once the user has marked items, it picks the problem
 * category that has the most selected items. The categories come from ParentHallData.ProblemList,
 * so that list must be filled before getTestResult runs. The single instance reads the CSV when
 * getInstance first creates it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 分页显示 一页显示题目数量
/// </summary>

public class ParentAppStartTest
{
	public DictionaryList<int,ParentAppStartTestItem> itemList;
	private static ParentAppStartTest instance;
	public static int PageItemCount = 5;
	
	public int testResult;

	public ParentAppStartTest ()
	{
		itemList = new DictionaryList<int, ParentAppStartTestItem>();

		string[] cvsDatas = CvsFileUtil.getDataFromCvs ("APP开始测试列表");
        for (int i = 0; i < cvsDatas.Length; i++)
        {
            ParentAppStartTestItem item = new ParentAppStartTestItem(cvsDatas[i]);
            this.itemList.Add(item.itemID, item);
        }
	}

    public static ParentAppStartTest getInstance()
    {
        if (instance == null)
        {
            instance = new ParentAppStartTest();
        }
        return instance;
    }
	
	
	/// <summary>
	/// 获取当前页的类型 0是第一页 1是中间页 2是最后页
	/// </summary>
	/// <param name="pageIndex">Page index.</param>
	public int getPageType (int pageIndex)
	{
		int pageType = 0;
		// The last-page test comes first, so when there is only one page, index 0 is reported as 2
		// rather than 0.
		if (pageIndex == pageCount - 1) {
			pageType = 2;//最后页
		} else if (pageIndex == 0) {
			pageType = 0;//第一页
		} else {
			pageType = 1;//中间页
		}
		return pageType;
	}
	
	public int pageCount {
		get{ 
			// This is ceiling division: 12 items at 5 per page give 2 full pages plus 1, so 3
			// pages, while 10 items give exactly 2.
			if (itemList.Length () % PageItemCount == 0) {
				return itemList.Length () / PageItemCount;
			} else {
				return itemList.Length () / PageItemCount + 1;
			}
		}
	}
	
	public List<ParentAppStartTestItem> getItemListInPage (int pageIndex)
	{
		List<ParentAppStartTestItem> list = new List<ParentAppStartTestItem> ();
		// Page 2 covers indexes 10 to 14. The break stops at the end of the list, so the last page
		// can be shorter and a page past the end comes back empty.
		for (int i = pageIndex*PageItemCount; i < (pageIndex+1)*PageItemCount; i++) {
			if (i >= itemList.keyList.Count) {
				break;
			}
			list.Add (itemList.getValueByIndex (i));
		}
		return list;
	}
	
	public int getTestResult ()
	{
		DictionaryList<int,int> problemNum = new DictionaryList<int, int>();
		for (int i = 0; i < ParentHallData.getInstance().ProblemList.keyList.Count; i++) {
			problemNum.Add(ParentHallData.getInstance().ProblemList.keyList[i],0);
		}
		
		for (int i = 0; i < itemList.keyList.Count; i++) {
			if (itemList.getValueByIndex (i).bSelected) {
				problemNum.dictionary[itemList.getValueByIndex(i).problemID] = problemNum.dictionary[itemList.getValueByIndex(i).problemID] + 1;
			}
		}

		// Needs at least one category. Only a strictly larger count replaces the leader, so a tie
		// keeps the earlier key in ProblemList order, and with nothing selected the first category
		// is returned.
		int maxPid = problemNum.keyList[0];
		int maxNum = problemNum.getValue(maxPid);
		for (int i = 1; i < problemNum.Length(); i++) {
			int pid = problemNum.keyList[i];
			int pNum = problemNum.getValue(pid);
			if (pNum > maxNum) {
				maxPid = pid;
				maxNum = pNum;
			}
		}
		return maxPid;
	}
}
