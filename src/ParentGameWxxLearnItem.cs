/// <summary>
/// Plain data holder, where ID and audioURL are kept as text.
/// </summary>
public class ParentGameWxxLearnItem {

    public string ID;//第几题
    public string content;//上方文本内容
    public string audioURL;//音频地址

}
