/*
 * Plain data holder for a talk's id, name and background.
 */
using UnityEngine;


public class ParentTalkInfo
{

   
    public int talkID;
    public string talkName;
    public string talkBg;
    public ParentTalkInfo()
    {
    }

}
