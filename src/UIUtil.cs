/// <summary>
/// NGUI标签文字工具
/// </summary>
public class UIUtil
{
	//加粗
	public static string LabelTextBold (string text)
	{
		return "[b]" + text + "[/b]";
	}
}
