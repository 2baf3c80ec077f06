/*
 * Reads a Resources text asset as its non-blank lines.
 */
using UnityEngine;
using System.Linq;

/// <summary>
/// 读取Resources下的配置表，每行一条记录，无表头
/// </summary>
public class CvsFileUtil
{
	public static string[] getDataFromCvs (string name)
	{
		TextAsset asset = Resources.Load (name, typeof(TextAsset)) as TextAsset;
		// Dropping \r first lets CRLF files split like LF ones.
		return asset.text.Replace ("\r", "").Split ('\n').Where (line => line.Trim ().Length > 0).ToArray ();
	}
}
