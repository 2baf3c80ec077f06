using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class ParentConstData
{
    public ParentConstData()
    {
    }

	#region 返回码定义
	public class RtnCode
	{
		/// <summary>
		/// Built lazily from CODE_DES on first lookup.
		/// </summary>
		public static Dictionary<string, string> CodeDesPair = null;
		
		public const string SUCCESS              =  "100000";  				//成功            

		public const string FAIL                 =  "100001";               //接口调用失败    

		public const string USER_NOT_EXIST   =  "100002";           //用户不存在        

		public const string TASK_NOT_EXIST       =  "100003";       //任务卡不存在      
		public const string USER_PWD_ERROR       =  "100004";           //账号或者密码错误  
		public const string USER_YZM_ERROR        =  "100005";            //验证码错误        
		/// <summary>
		/// Entries are "code:text" joined by "|"; SUCCESS has no entry, and neither text may
		/// contain ":" or "|".
		/// </summary>
		public const string CODE_DES              =  "100001:接口调用失败|100002:用户不存在|100003:任务卡不存在|100004:账号或者密码错误|100005:验证码错误|900001:系统异常|999999:其他错误";
		
		public static string GetErrorDesByCode (string code)
		{
			if (CodeDesPair == null) {
                CodeDesPair = new Dictionary<string, string>();
				string[] ary = RtnCode.CODE_DES.Split('|');
				foreach (string item in ary) {
					Debug.Log (item);
					string[] itemAry = item.Split(':');
					CodeDesPair.Add(itemAry[0],itemAry[1]);
				}
			}
			// Throws for any code not in CODE_DES, including SUCCESS.
			return CodeDesPair[code];
		}
	}
	#endregion

    #region 接口名称定义
    /// <summary>
    /// Ids of the ParentEventManager events that screens listen for, most of them raised by NetTest when a server call returns.
    /// </summary>
    public class EventNames
    {
        /// <summary>
        /// 获取问题分类列表
        /// </summary>
        public const string PROBLEMLIST = "1";

        /// <summary>
        /// 自动登录
        /// </summary>
        public const string AUTOLOGIN = "2";

        /// <summary>
        /// 获取用户信息
        /// </summary>
        public const string USERINFO_GET = "3";

        /// <summary>
        /// 修改用户信息
        /// </summary>
        public const string USERINFO_UPDATE = "4";

        /// <summary>
        /// 用户登录
        /// </summary>
        public const string USERLOGIN = "5";

        /// <summary>
        /// 用户验证码发送
        /// </summary>
        public const string USERSMSSEND = "6";

        /// <summary>
        /// 获取开始测试列表
        /// </summary>
        public const string TESTLIST = "7";

        /// <summary>
        /// 测试结果
        /// </summary>
        public const string TESTRESULT = "8";

        /// <summary>
        /// 谈话结果
        /// </summary>
        public const string TALKRESULT = "9";

        /// <summary>
        /// 修改用户密码
        /// </summary>
        public const string USERPWD_UPDATE = "10";

        /// <summary>
        /// 修改密码-发送手机验证码
        /// </summary>
        public const string USERPWD_FIND = "11";

        /// <summary>
        /// 获取任务卡
        /// </summary>
        public const string TASK_GET = "12";

        /// <summary>
        /// 完成任务卡
        /// </summary>
        public const string TASK_FINISH = "13";

        /// <summary>
        /// 获取训练进度
        /// </summary>
        public const string TRAINING_PROGRESS_GET = "14";

        /// <summary>
        /// 每日测试题
        /// </summary>
        public const string TODAYTEST = "15";

        /// <summary>
        /// 日程表
        /// </summary>
        public const string SCHEDULELIST = "16";

        /// <summary>
        /// 客端更新
        /// </summary>
        public const string CLIENT_UPDATE = "17";

        /// <summary>
        /// 游戏回顾
        /// </summary>
        public const string GAME_RESULT_REVIEW = "100";

        /// <summary>
        /// 游戏1结果
        /// </summary>
        public const string GAME1_RESULT = "101";

        /// <summary>
        /// 游戏2结果
        /// </summary>
        public const string GAME2_RESULT = "102";

        /// <summary>
        /// 游戏3结果
        /// </summary>
        public const string GAME3_RESULT = "103";

        /// <summary>
        /// 游戏4结果
        /// </summary>
        public const string GAME4_RESULT = "104";

        /// <summary>
        /// 游戏5结果
        /// </summary>
        public const string GAME5_RESULT = "105";

        /// <summary>
        /// 游戏4场景列表
        /// </summary>
        public const string GAME4_SCENELIST = "106";

        /// <summary>
        /// 游戏6结果
        /// </summary>
        public const string GAME6_RESULT = "107";

        /// <summary>
        /// 游戏6内容
        /// </summary>
        public const string GAME6_CONTENT = "108";

        /// <summary>
        /// 游戏7列表
        /// </summary>
        public const string GAME7_LIST = "109";

        /// <summary>
        /// 游戏7,vunwa录音结束
        /// </summary>
        public const string GAME7_YUNWA_RECORDSTOP = "110";

        /// <summary>
        /// 游戏7.vunwa录音文件上传
        /// </summary>
        public const string GAME7_YUNWA_RECORDUPLOAD = "111";

        /// <summary>
        /// 游戏7.录音文件上传（wav）
        /// </summary>
        public const string GAME7_RECORDUPLOAD = "112";

        /// <summary>
        /// 游戏7.简单模式选择记录
        /// </summary>
        public const string GAME7_EASYMODECHOSE = "113";

        /// <summary>
        /// 喜怒哀乐-点击选项
        /// </summary>
        public const string GAME_XNAL_ITEM_CLICK = "901";

    }
    #endregion
}
