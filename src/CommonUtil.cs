/*
 * Static helpers with no shared state: network reachability, phone and password format checks by
 * regex, a text width count, a random draw without repeats, and an order-free comparison of word
 * arrays.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

/// <summary>
/// 通用工具：网络、手机号、密码、长度、随机序列、词语比较
/// </summary>
public class CommonUtil
{
	//手机是否联网
	public static bool internetEnabled ()
	{
		return Application.internetReachability != NetworkReachability.NotReachable;
	}

	//11位手机号码，1开头
	public static bool IsTelephone (string str)
	{
		return str != null && Regex.IsMatch (str, "^1[0-9]{10}$");
	}

	//密码长度大于6位，且小于12位，字母和数字
	public static bool IsPwdRight (string str)
	{
		// Null gives false; "abc1234" (7 characters) passes and "abc123" (6) fails.
		return str != null && Regex.IsMatch (str, "^[A-Za-z0-9]{7,11}$");
	}

	//字符串长度，中文字符算2位
	public static int GetLength (string str)
	{
		int len = 0;
		foreach (char c in str) {
			// Each char above 127 counts 2, so "ab中" gives 4; a null string throws.
			len += c > 127 ? 2 : 1;
		}
		return len;
	}

	//从0到total-1中随机取count个不重复的数
	public static List<int> getRandomList (int total, int count)
	{
		List<int> all = Enumerable.Range (0, total).ToList ();
		List<int> list = new List<int> ();
		while (list.Count < count && all.Count > 0) {
			// Each picked index is removed, so no number repeats; asking for more than total stops
			// at total, so (3, 5) returns 3 numbers.
			int i = Random.Range (0, all.Count);
			list.Add (all [i]);
			all.RemoveAt (i);
		}
		return list;
	}

	//两组词语是否相同，不计顺序
	public static bool isTheSame (string[] a, string[] b)
	{
		// Duplicates count: {"a","a"} against {"a"} is false.
		return a.OrderBy (s => s).SequenceEqual (b.OrderBy (s => s));
	}
}
