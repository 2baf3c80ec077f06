using UnityEngine;

/// <summary>
/// One line of a talk, with its speaker type and expression.
/// </summary>
public partial class ParentTalkItem
{
    /// <summary>
    /// 对话类型（1对象对白2我方对白）
    /// </summary>
    public int talkType;
    /// <summary>
    /// 内容
    /// </summary>
    public string content;
    /// <summary>
    /// 表情（1开心；2失落；3愤怒；4害怕；5沉思；6疲惫；7羞臊；8无助）
    /// </summary>
    public int expressionID;
    public ParentTalkItem()
    {

    }
}
