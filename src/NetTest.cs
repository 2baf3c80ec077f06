/*
 * Sends the client's requests to the server as HTTP POSTs and turns each reply into stored state
 * plus a broadcast event. Most public static methods build the endpoint URL with
 * ParentHttpTools.CalcNormalHeader, fill a DictionaryList of form fields (usually led by the
 * current ParentUser userID), show the loading panel and pass a private handler to
 * HttpHelper.Post. Most handlers compare resultCode with ParentConstData.RtnCode.SUCCESS. On
 * success they write the reply's args into a singleton manager and then send an event through
 * ParentEventManager, so listeners read data that is already in place. On failure they log and
 * show resultMsg in a tip dialog. The login handlers start further requests, and
 * getLastGameResults routes its reply through the per-game handlers using the static lastGameId
 * field.
 */
using UnityEngine;
using LitJson;

public class NetTest
{


    /// <summary>
    /// Created lazily by getInstance. Every request method is static and none of them reads this
    /// field, so the instance carries no request state.
    /// </summary>
    private static NetTest _instance = null;
    public NetTest()
    {
    }
    /// <summary>
    /// Creates the object on the first call and returns that same object on every later call. The
    /// constructor is public, so code that calls new NetTest() directly gets a separate object.
    /// </summary>
    public static NetTest getInstance()
    {
        if (_instance == null)
        {
            _instance = new NetTest();
        }
        return _instance;
    }
    #region 主页
    /// <summary>
    /// Passes null as the parameter list, so unlike most requests here no userid field is sent.
    /// </summary>
    public static void getClassifyList()
    {
        Debug.Log("getClassifyList...");
        string url = ParentHttpTools.CalcNormalHeader("question/classifyList");
        HttpHelper.Post(url, null, null, OnProblemListResponse);
        UIParentLoading.instance.show();
   
    }
    /// <summary>
    /// The loading panel is hidden after both branches. initProblemList stores args before
    /// PROBLEMLIST is sent, so listeners see the new list.
    /// </summary>
    private static void OnProblemListResponse(DictionaryList<string, string> param, JsonData body, string resultCode, string resultMsg, JsonData args)
    {
        if (resultCode == ParentConstData.RtnCode.SUCCESS)
        {
            ParentHallData.getInstance().initProblemList(args);
            ParentEventManager.Instance.SendEvent(ParentConstData.EventNames.PROBLEMLIST, null);
        }
        else
        {
            Debug.Log("获取问题分类异常！");
            UIParentComfirm.instance.ShowTips(resultMsg, null);
        }
        UIParentLoading.instance.hide();
    }
    #endregion

    #region 用户账号
    /// <summary>
    /// Logs in with no credentials. The device identifier from SystemInfo.deviceUniqueIdentifier is
    /// the only field, sent as uid.
    /// </summary>
    public static void userAutoLogin()
    {
        Debug.Log("userAutoLogin...");
        string url = ParentHttpTools.CalcNormalHeader("login/userAutoLogin");
        DictionaryList<string, string> param = new DictionaryList<string, string>();
        param.Add("uid", SystemInfo.deviceUniqueIdentifier);
        HttpHelper.Post(url, param, null, OnAutoUserLoginResponse);
        UIParentLoading.instance.show();
     
    }
    /// <summary>
    /// On success the loading panel is not hidden here. The follow-up requests hide it when they
    /// finish. A failure hides it and shows the server's message, leaving the login form.
    /// </summary>
    private static void OnAutoUserLoginResponse(DictionaryList<string, string> param, JsonData body, string resultCode, string resultMsg, JsonData args)
    {
        if (resultCode == ParentConstData.RtnCode.SUCCESS)
        {
            // Reading args["userId"] for the log comes first, so a reply without that key fails
            // before any user state is written.
            Debug.Log("uid:" + args["userId"].ToString());
            // Only userID and loginStatus are stored here. No token is read from this reply,
            // unlike the password, registration and token logins.
            ParentUser.getInstance().userID = args["userId"].ToString();
            ParentUser.getInstance().loginStatus = ParentUser.LoginType.AutoLogin;
            // userID must already be set on the line above, because advList, getTrainingProgress
            // and userInfoGet each read ParentUser.userID while building their fields.
            advList();
            getTrainingProgress();
            userInfoGet();
            // Sent right after the three follow-up requests are started, not after their replies
            // arrive, so AUTOLOGIN listeners cannot assume ads, progress or user info are loaded
            // yet.
            ParentEventManager.Instance.SendEvent(ParentConstData.EventNames.AUTOLOGIN, null);
        }
        else
        {
            Debug.Log("游客登录异常！" + resultCode);
            UIParentLoading.instance.hide();
            UIParentComfirm.instance.ShowTips(resultMsg, null);
        }
    }


    /// <summary>
    /// Sends ParentUser.LocalToken as the only field. Success stores a fresh token from the reply
    /// in Token.
    /// </summary>
    public static void userTokenLogin()
    {
        Debug.Log("userTokenLogin...");
        string url = ParentHttpTools.CalcNormalHeader("login/autoLogin");
        DictionaryList<string, string> param = new DictionaryList<string, string>();
        param.Add("token",ParentUser.getInstance().LocalToken);
        HttpHelper.Post(url, param, null, OnAutoTokenLoginResponse);
        UIParentLoading.instance.show();
    
    }
    /// <summary>
    /// Like the device login handler, a failure (an expired or unknown token) hides the loading
    /// panel and shows the server's message, leaving the login form.
    /// </summary>
    private static void OnAutoTokenLoginResponse(DictionaryList<string, string> param, JsonData body, string resultCode, string resultMsg, JsonData args)
    {
        if (resultCode == ParentConstData.RtnCode.SUCCESS)
        {
            ParentUser.getInstance().userID = args["userId"].ToString();
            // The reply's token goes to Token, while the request read LocalToken, so the two
            // properties are distinct in this code.
            ParentUser.getInstance().Token = args["token"].ToString();
            ParentUser.getInstance().loginStatus = ParentUser.LoginType.Login;
            advList();
            getTrainingProgress();
            userInfoGet();
            // The same AUTOLOGIN event as the device login. Listeners can tell the two paths apart
            // only through ParentUser.loginStatus (AutoLogin versus Login).
            ParentEventManager.Instance.SendEvent(ParentConstData.EventNames.AUTOLOGIN, null);
        }
        else
        {
            Debug.Log("自动登录异常！" + resultCode);
            UIParentLoading.instance.hide();
            UIParentComfirm.instance.ShowTips(resultMsg, null);
        }
    }

    /// <summary>
    /// Called by all four login handlers and after every profile update, so it always reflects the
    /// userID stored at that moment.
    /// </summary>
    public static void userInfoGet()
    {
        Debug.Log("userInfoGet...");
        string url = ParentHttpTools.CalcNormalHeader("user/userInfoGet");
        DictionaryList<string, string> param = new DictionaryList<string, string>();
        param.Add("userid",ParentUser.getInstance().userID);
        HttpHelper.Post(url, param, null, OnUserInfoGetResponse);
        UIParentLoading.instance.show();
       
    }

    private static void OnUserInfoGetResponse(DictionaryList<string, string> param, JsonData body, string resultCode, string resultMsg, JsonData args)
    {
        
        Debug.Log("OnUserInfoGetResponse...");
        if (resultCode == ParentConstData.RtnCode.SUCCESS)
        {
            // A reply without userId fails at this log line, before initData runs and before the
            // event is sent.
            Debug.Log("uid:" + args["userId"].ToString());
            ParentUser.getInstance().initData(args);

            ParentEventManager.Instance.SendEvent(ParentConstData.EventNames.USERINFO_GET, null);
        }
        else
        {
            Debug.Log("获取用户信息异常！");
            UIParentComfirm.instance.ShowTips(resultMsg, null);
        }


        UIParentLoading.instance.hide();
    }

    /// <summary>
    /// Appends userid to the caller's own dictionary, so that object is changed after the call. A
    /// null param throws at the Add call before any request is sent.
    /// </summary>
    public static void userInfoUpdate(DictionaryList<string, string> param)
    {
        string url = ParentHttpTools.CalcNormalHeader("user/userInfoUpdate");
        param.Add("userid", ParentUser.getInstance().userID);
        HttpHelper.Post(url, param, null, OnUserInfoUpdateResponse);
        UIParentLoading.instance.show();
    }

    /// <summary>
    /// The handler does not look at resultCode, so a failed update also triggers the re-fetch and
    /// the USERINFO_UPDATE event, and resultMsg is never shown. The user data that userInfoGet
    /// reloads is what reflects whether the change was stored.
    /// </summary>
    private static void OnUserInfoUpdateResponse(DictionaryList<string, string> param, JsonData body, string resultCode, string resultMsg, JsonData args)
    {
        Debug.Log("OnUserInfoUpdateResponse...");

        userInfoGet();
        ParentEventManager.Instance.SendEvent(ParentConstData.EventNames.USERINFO_UPDATE,null);
        

        UIParentLoading.instance.hide();


    }
    
    /// <summary>
    /// Sends the phone number and password as given, together with the device identifier under uid,
    /// the same field the device login uses.
    /// </summary>
    public static void userLogin(string tel,string pwd)
    {
        string url = ParentHttpTools.CalcNormalHeader("login/login");
        DictionaryList<string, string> param = new DictionaryList<string, string>();
        param.Add("tel", tel);
        param.Add("password",pwd);
        param.Add("uid", SystemInfo.deviceUniqueIdentifier);
        HttpHelper.Post(url, param, null, OnUserLoginResponse);
        UIParentLoading.instance.show();
   
    }
    private static void OnUserLoginResponse(DictionaryList<string, string> param, JsonData body, string resultCode, string resultMsg, JsonData args)
    {
        // Hidden before the branch. On success, the three chained requests that follow each show
        // the panel again.
        UIParentLoading.instance.hide();
        if (resultCode == ParentConstData.RtnCode.SUCCESS)
        {
            Debug.Log("uid:" + args["userId"].ToString());
            ParentUser.getInstance().userID = args["userId"].ToString();
            // Password login stores both userId and token from the reply and marks the user as a
            // full Login rather than AutoLogin.
            ParentUser.getInstance().Token = args["token"].ToString();
            ParentUser.getInstance().loginStatus = ParentUser.LoginType.Login;
            advList();
            getTrainingProgress();
            userInfoGet();
            // USERLOGIN is a different event from the AUTOLOGIN sent by the two automatic logins.
            ParentEventManager.Instance.SendEvent(ParentConstData.EventNames.USERLOGIN, null);
            // Runs after userID has been stored, so UmengAnalysis.instance.userLogin receives the
            // id from this reply.
            UmengAnalysis.instance.userLogin(ParentUser.getInstance().userID);
        }
        else
        {
            Debug.Log("登录异常！" + resultCode);
            UIParentComfirm.instance.ShowTips(resultMsg,null);
        }
    }

    /// <summary>
    /// Only tel is trimmed, so " 123 " is sent as "123". The password and checkcode go out exactly
    /// as passed.
    /// </summary>
    public static void userRegist(string tel,string pwd,string checkcode)
    {
        string url = ParentHttpTools.CalcNormalHeader("login/regist");
        DictionaryList<string, string> param = new DictionaryList<string, string>();
        param.Add("tel", tel.Trim());
        param.Add("password",pwd);
        param.Add("uid", SystemInfo.deviceUniqueIdentifier);
        param.Add("checkcode",checkcode);
        HttpHelper.Post(url, param, null, OnUserRegistResponse);
        UIParentLoading.instance.show();
    }
    private static void OnUserRegistResponse(DictionaryList<string, string> param, JsonData body, string resultCode, string resultMsg, JsonData args)
    {
        UIParentLoading.instance.hide();
        // Success is handled like a password login: the user is stored as logged in with the
        // returned token, and the same follow-up requests and USERLOGIN event follow.
        if (resultCode == ParentConstData.RtnCode.SUCCESS)
        {
            Debug.Log("uid:" + args["userId"].ToString());
            ParentUser.getInstance().userID = args["userId"].ToString();
            ParentUser.getInstance().Token = args["token"].ToString();
            ParentUser.getInstance().loginStatus = ParentUser.LoginType.Login;
            advList();
            getTrainingProgress();
            userInfoGet();
            ParentEventManager.Instance.SendEvent(ParentConstData.EventNames.USERLOGIN, null);
            UmengAnalysis.instance.userLogin(ParentUser.getInstance().userID);
        }
        else
        {
            Debug.Log("注册异常！");
            UIParentComfirm.instance.ShowTips(resultMsg,null);
        }
    }


    /// <summary>
    /// Asks the server to send a verification code to tel. The number is not trimmed here, unlike
    /// in userRegist.
    /// </summary>
    public static void userSmsSend(string tel){
        string url = ParentHttpTools.CalcNormalHeader("login/smsSend");
        DictionaryList<string, string> param = new DictionaryList<string, string>();
        param.Add("tel", tel);
        HttpHelper.Post(url, param, null, OnUserSmsSendResponse);
        UIParentLoading.instance.show();
    }
    private static void OnUserSmsSendResponse(DictionaryList<string, string> param, JsonData body, string resultCode, string resultMsg, JsonData args)
    {
        UIParentLoading.instance.hide();
        if (resultCode == ParentConstData.RtnCode.SUCCESS)
        {
            // The event carries no data. Listeners only learn that the send request succeeded.
            ParentEventManager.Instance.SendEvent(ParentConstData.EventNames.USERSMSSEND, null);
        }
        else
        {
            Debug.Log("发送验证码异常！");
            UIParentComfirm.instance.ShowTips(resultMsg, null);
        }
    }
    #endregion
    




    #region 问题测试

    /// <summary>
    /// The panel is shown before the request is built, while the login group shows it after Post.
    /// </summary>
    public static void todayTest()
    {

        UIParentLoading.instance.show();
        string url = ParentHttpTools.CalcNormalHeader("question/todayTest");
        DictionaryList<string, string> param = new DictionaryList<string, string>();
        param.Add("userid",ParentUser.getInstance().userID);
        HttpHelper.Post(url, param, null, OnTodayTestResponse);
    }
    private static void OnTodayTestResponse(DictionaryList<string, string> param, JsonData body, string resultCode, string resultMsg, JsonData args)
    {
        UIParentLoading.instance.hide();
        if (resultCode == ParentConstData.RtnCode.SUCCESS)
        {

            // The test titles are stored before TODAYTEST is sent, so listeners read them from
            // ParentTestManager.
            ParentTestManager.getInstance().initTestTitleFormJson(args);
            ParentEventManager.Instance.SendEvent(ParentConstData.EventNames.TODAYTEST,null);
       
        }
        else
        {

            Debug.Log("获取今日测试列表异常！");
            UIParentComfirm.instance.ShowTips(resultMsg, null);
        }
    }

    /// <summary>
    /// string.Empty + questionID turns a null argument into "" and leaves any other string
    /// unchanged. The value is sent under the field name classifyid.
    /// </summary>
    public static void testList(string questionID)
    {
        UIParentLoading.instance.show();
        string url = ParentHttpTools.CalcNormalHeader("question/questionList");
        DictionaryList<string, string> param = new DictionaryList<string, string>();
        param.Add("userid",ParentUser.getInstance().userID);
        param.Add("classifyid",string.Empty+questionID);
        HttpHelper.Post(url, param, null, OnTestListResponse);
    }

    private static void OnTestListResponse(DictionaryList<string, string> param, JsonData body, string resultCode, string resultMsg, JsonData args)
    {
        UIParentLoading.instance.hide();
        if (resultCode == ParentConstData.RtnCode.SUCCESS)
        {
            // The question list is stored in ParentTestManager before TESTLIST fires.
            ParentTestManager.getInstance().initTestDetailFormJson(args);
            ParentEventManager.Instance.SendEvent(ParentConstData.EventNames.TESTLIST,null);
            
        }
        else
        {

            Debug.Log("获取测试列表异常！");
            UIParentComfirm.instance.ShowTips(resultMsg, null);
        }
    }


    /// <summary>
    /// problemID is sent as classifyid and choiseStr as choices. The format of the choices string
    /// is whatever the caller built, and a null becomes "".
    /// </summary>
    public static void testResult(string problemID,string choiseStr)
    {
        UIParentLoading.instance.show();
        string url = ParentHttpTools.CalcNormalHeader("question/questionResult");
        DictionaryList<string, string> param = new DictionaryList<string, string>();
        param.Add("userid",ParentUser.getInstance().userID);
        param.Add("classifyid",string.Empty+problemID);
        param.Add("choices",string.Empty+choiseStr);
        HttpHelper.Post(url, param, null, OnTestResultResponse);
    }

    private static void OnTestResultResponse(DictionaryList<string, string> param, JsonData body, string resultCode, string resultMsg, JsonData args)
    {
        UIParentLoading.instance.hide();
        if (resultCode == ParentConstData.RtnCode.SUCCESS)
        {
            ParentTestManager.getInstance().initTestResultFormJson(args);
            ParentEventManager.Instance.SendEvent(ParentConstData.EventNames.TESTRESULT,null);
           
        }
        else
        {

            Debug.Log("获取测试结果异常！");
            UIParentComfirm.instance.ShowTips(resultMsg, null);
        }
    }


    /// <summary>
    /// Both ints are turned into text by concatenation. For example, talkId 7 and score 80 are sent
    /// as "7" and "80".
    /// </summary>
    public static void talkResult(int talkId, int score)
    {
        UIParentLoading.instance.show();
        // UmengAnalysis.instance.GameEnd is called before the request goes out, so it runs even if
        // the submission later fails.
        UmengAnalysis.instance.GameEnd("6");
        string url = ParentHttpTools.CalcNormalHeader("question/sceneTestResult");
        DictionaryList<string, string> param = new DictionaryList<string, string>();
        param.Add("userid", ParentUser.getInstance().userID);
        param.Add("sceneid",string.Empty+talkId);
        param.Add("score",string.Empty+score);
        HttpHelper.Post(url, param, null, OnTalkResultResponse);

    }
    /// <summary>
    /// No data is read from the reply. Success only produces the TALKRESULT event.
    /// </summary>
    private static void OnTalkResultResponse(DictionaryList<string, string> param, JsonData body, string resultCode, string resultMsg, JsonData args)
    {
        UIParentLoading.instance.hide();
        if (resultCode == ParentConstData.RtnCode.SUCCESS)
        {
            ParentEventManager.Instance.SendEvent(ParentConstData.EventNames.TALKRESULT, null);
        }
        else
        {

            Debug.Log("提交场景聊天结果异常！");
            UIParentComfirm.instance.ShowTips(resultMsg, null);
        }
    }
    #endregion 
    #region 个人中心
    /// <summary>
    /// Sends the old and new passwords with the userid. The handler stores nothing and only signals
    /// USERPWD_UPDATE or shows the failure message.
    /// </summary>
    public static void userPwdUpdate(string oriPwd,string newPwd)
    {
        UIParentLoading.instance.show();
        string url = ParentHttpTools.CalcNormalHeader("user/pwdUpdate");
        DictionaryList<string, string> param = new DictionaryList<string, string>();
        param.Add("userid", ParentUser.getInstance().userID);
        param.Add("oldpwd", oriPwd);
        param.Add("newpwd", newPwd);
        HttpHelper.Post(url, param, null, OnPwdUpdateResponse);

    }
    private static void OnPwdUpdateResponse(DictionaryList<string, string> param, JsonData body, string resultCode, string resultMsg, JsonData args)
    {
        UIParentLoading.instance.hide();
        if (resultCode == ParentConstData.RtnCode.SUCCESS)
        {
            ParentEventManager.Instance.SendEvent(ParentConstData.EventNames.USERPWD_UPDATE, null);
        }
        else
        {

            Debug.Log("提交修改密码异常！");
            UIParentComfirm.instance.ShowTips(resultMsg, null);
        }
    }



    /// <summary>
    /// Identifies the account by phone number alone. No userid is sent, so this works before any
    /// login.
    /// </summary>
    public static void userPwdFind(string tel)
    {
        UIParentLoading.instance.show();
        string url = ParentHttpTools.CalcNormalHeader("user/pwdFindBack");
        DictionaryList<string, string> param = new DictionaryList<string, string>();
        param.Add("tel", tel);
        HttpHelper.Post(url, param, null, OnPwdFindResponse);

    }
    private static void OnPwdFindResponse(DictionaryList<string, string> param, JsonData body, string resultCode, string resultMsg, JsonData args)
    {
        UIParentLoading.instance.hide();
        if (resultCode == ParentConstData.RtnCode.SUCCESS)
        {
            ParentEventManager.Instance.SendEvent(ParentConstData.EventNames.USERPWD_FIND, null);
        }
        else
        {

            Debug.Log("提交找回密码异常！");
            UIParentComfirm.instance.ShowTips(resultMsg, null);
        }
    }


    #endregion



    #region 任务
    /// <summary>
    /// Fetches the current task list for the logged-in user. OnTaskGetResponse hands it to
    /// ParentTaskCardManager.
    /// </summary>
    public static void taskGet()
    {
        Debug.Log("taskGet...");
        string url = ParentHttpTools.CalcNormalHeader("task/todayTask");
        DictionaryList<string, string> param = new DictionaryList<string, string>();
        param.Add("userid", ParentUser.getInstance().userID);
        HttpHelper.Post(url, param, null, OnTaskGetResponse);
        UIParentLoading.instance.show();
    }
    /// <summary>
    /// Like OnProblemListResponse, this handler hides the panel after both branches rather than
    /// first.
    /// </summary>
    private static void OnTaskGetResponse(DictionaryList<string, string> param, JsonData body, string resultCode, string resultMsg, JsonData args)
    {
        Debug.Log("OnTaskGetResponse...");
        if (resultCode == ParentConstData.RtnCode.SUCCESS)
        {
            // initTaskCardList receives the whole args object before TASK_GET is sent.
            ParentTaskCardManager.getInstance().initTaskCardList(args);
            ParentEventManager.Instance.SendEvent(ParentConstData.EventNames.TASK_GET,null);
        }
        else
        {
            Debug.Log("获取任务列表异常！");
            UIParentComfirm.instance.ShowTips(resultMsg, null);
        }
        UIParentLoading.instance.hide();
    }


    /// <summary>
    /// taskID is converted to text by concatenation, so 12 is sent as "12".
    /// </summary>
    public static void taskFinish(int taskID)
    {
        Debug.Log("taskFinish...");
        string url = ParentHttpTools.CalcNormalHeader("task/taskFinish");
        DictionaryList<string, string> param = new DictionaryList<string, string>();
        param.Add("userid", ParentUser.getInstance().userID);
        param.Add("taskid",string.Empty+taskID);
        HttpHelper.Post(url, param, null, OnTaskFinishResponse);
        UIParentLoading.instance.show();
    }
    private static void OnTaskFinishResponse(DictionaryList<string, string> param, JsonData body, string resultCode, string resultMsg, JsonData args)
    {
        Debug.Log("OnTaskFinishResponse...");
        UIParentLoading.instance.hide();
        if (resultCode == ParentConstData.RtnCode.SUCCESS)
        {
            ParentEventManager.Instance.SendEvent(ParentConstData.EventNames.TASK_FINISH, null);
        }
        else
        {

            Debug.Log("完成任务异常！");
            UIParentComfirm.instance.ShowTips(resultMsg, null);
        }
    }

    #endregion
    #region 训练
    /// <summary>
    /// Sends gameSerialid from ParentGameManager as serialid, so that value must be set for the
    /// current session before the result is submitted. The other game result methods rely on it in
    /// the same way.
    /// </summary>
    public static void game1Result(string processContent)
    {
        UIParentLoading.instance.show();
        UmengAnalysis.instance.GameEnd("1");
        string url = ParentHttpTools.CalcNormalHeader("gameResult/game1Result");
        DictionaryList<string, string> param = new DictionaryList<string, string>();
        param.Add("userid", ParentUser.getInstance().userID);
        param.Add("choices",string.Empty+processContent);
        param.Add("serialid",ParentGameManager.getInstance().gameSerialid);
        HttpHelper.Post(url, param, null, OnGame1ResultResponse);
      
    }

    /// <summary>
    /// Also called by OnLastGameResultsResponse, so these ParentGameFmlxManager fields are filled
    /// the same way when a past result is reviewed.
    /// </summary>
    private static void OnGame1ResultResponse(DictionaryList<string, string> param, JsonData body, string resultCode, string resultMsg, JsonData args)
    {
        UIParentLoading.instance.hide();
        if (resultCode == ParentConstData.RtnCode.SUCCESS)
        {
            ParentGameFmlxManager.getInstance().resultContent = args["content"].ToString();
            // int.Parse needs whole-number text, so "3" gives 3. A missing key or text like "3.5"
            // throws here, before the event is sent.
            ParentGameFmlxManager.getInstance().resultStar = int.Parse(args["score"].ToString());
            ParentGameFmlxManager.getInstance().resultType = args["type"].ToString();
            // lastChoice is optional. When the reply omits it, progressStr keeps whatever value it
            // already had.
            if (args.Keys.Contains("lastChoice"))
            {
                ParentGameFmlxManager.getInstance().progressStr = args["lastChoice"].ToString();
            }
            ParentEventManager.Instance.SendEvent(ParentConstData.EventNames.GAME1_RESULT,null);
            
        }
        else
        {

            Debug.Log("获取游戏1结果异常！");
            UIParentComfirm.instance.ShowTips(resultMsg, null);
        }
    }



    public static void game2Result(string processContent)
    {
        UIParentLoading.instance.show();
        UmengAnalysis.instance.GameEnd("2");
        string url = ParentHttpTools.CalcNormalHeader("gameResult/game2Result");
        DictionaryList<string, string> param = new DictionaryList<string, string>();
        param.Add("userid", ParentUser.getInstance().userID);
        param.Add("choices", string.Empty + processContent);
        param.Add("serialid", ParentGameManager.getInstance().gameSerialid);
        HttpHelper.Post(url, param, null, OnGame2ResultResponse);

    }

    /// <summary>
    /// Game 2 replies carry no content or score that this code reads. Only the optional lastChoice
    /// is stored before GAME2_RESULT is sent.
    /// </summary>
    private static void OnGame2ResultResponse(DictionaryList<string, string> param, JsonData body, string resultCode, string resultMsg, JsonData args)
    {
        UIParentLoading.instance.hide();
        if (resultCode == ParentConstData.RtnCode.SUCCESS)
        {
            if (args.Keys.Contains("lastChoice"))
            {
                ParentGameWtpgsManager.getInstance().progressStr = args["lastChoice"].ToString();
            }
            ParentEventManager.Instance.SendEvent(ParentConstData.EventNames.GAME2_RESULT, null);

        }
        else
        {

            Debug.Log("获取游戏2结果异常！");
            UIParentComfirm.instance.ShowTips(resultMsg, null);
        }
    }


    public static void game3Result(string processContent)
    {
        UIParentLoading.instance.show();
        UmengAnalysis.instance.GameEnd("3");
        string url = ParentHttpTools.CalcNormalHeader("gameResult/game3Result");
        DictionaryList<string, string> param = new DictionaryList<string, string>();
        param.Add("userid", ParentUser.getInstance().userID);
        param.Add("choices", string.Empty + processContent);
        param.Add("serialid",ParentGameManager.getInstance().gameSerialid);
        HttpHelper.Post(url, param, null, OnGame3ResultResponse);

    }

    /// <summary>
    /// Also reached through OnLastGameResultsResponse when lastGameId is "3".
    /// </summary>
    private static void OnGame3ResultResponse(DictionaryList<string, string> param, JsonData body, string resultCode, string resultMsg, JsonData args)
    {
        UIParentLoading.instance.hide();
        if (resultCode == ParentConstData.RtnCode.SUCCESS)
        {
            // The score is parsed to an int the same way as in game 1, so non-integer text throws
            // before content or the event is handled.
            ParentGameXnalManager.getInstance().resultScore = int.Parse(args["score"].ToString());
            ParentGameXnalManager.getInstance().resultContent = args["content"].ToString();
            if (args.Keys.Contains("lastChoice"))
            {
                ParentGameXnalManager.getInstance().progressStr = args["lastChoice"].ToString();
            }
            ParentEventManager.Instance.SendEvent(ParentConstData.EventNames.GAME3_RESULT, null);

        }
        else
        {

            Debug.Log("获取游戏1结果异常！");
            UIParentComfirm.instance.ShowTips(resultMsg, null);
        }
    }


    /// <summary>
    /// isfirst is sent exactly as the caller passes it, next to the usual userid, choices and
    /// serialid fields.
    /// </summary>
    public static void game4Result(string processContent,string isfirst)
    {
        UIParentLoading.instance.show();
        UmengAnalysis.instance.GameEnd("4");
        string url = ParentHttpTools.CalcNormalHeader("gameResult/game4Result");
        DictionaryList<string, string> param = new DictionaryList<string, string>();
        param.Add("userid", ParentUser.getInstance().userID);
        param.Add("choices", string.Empty + processContent);
        param.Add("isfirst",isfirst);
        param.Add("serialid",ParentGameManager.getInstance().gameSerialid);
        HttpHelper.Post(url, param, null, OnGame4ResultResponse);

    }

    private static void OnGame4ResultResponse(DictionaryList<string, string> param, JsonData body, string resultCode, string resultMsg, JsonData args)
    {
        UIParentLoading.instance.hide();
        if (resultCode == ParentConstData.RtnCode.SUCCESS)
        {
            ParentGameTxyManager.getInstance().resultStr = args["content"].ToString();
            // Unlike games 1, 3 and 5, the score is kept as text without parsing, so non-numeric
            // score text does not throw here.
            ParentGameTxyManager.getInstance().resultScore = args["score"].ToString();
            if (args.Keys.Contains("lastChoice"))
            {
                ParentGameTxyManager.getInstance().progressStr = args["lastChoice"].ToString();
            }
            ParentEventManager.Instance.SendEvent(ParentConstData.EventNames.GAME4_RESULT, null);

        }
        else
        {

            Debug.Log("获取游戏1结果异常！");
            UIParentComfirm.instance.ShowTips(resultMsg, null);
        }
    }


    public static void game5Result(string processContent)
    {
        UIParentLoading.instance.show();
        UmengAnalysis.instance.GameEnd("5");
        string url = ParentHttpTools.CalcNormalHeader("gameResult/game5Result");
        DictionaryList<string, string> param = new DictionaryList<string, string>();
        param.Add("userid", ParentUser.getInstance().userID);
        param.Add("choices", string.Empty + processContent);
        param.Add("serialid",ParentGameManager.getInstance().gameSerialid);
        HttpHelper.Post(url, param, null, OnGame5ResultResponse);

    }

    /// <summary>
    /// Game 5 stores content and a parsed integer score. It does not read lastChoice, so progress
    /// text is never restored for this game.
    /// </summary>
    private static void OnGame5ResultResponse(DictionaryList<string, string> param, JsonData body, string resultCode, string resultMsg, JsonData args)
    {
        UIParentLoading.instance.hide();
        if (resultCode == ParentConstData.RtnCode.SUCCESS)
        {
            ParentGameRnlManager.getInstance().resultContent = args["content"].ToString();
            ParentGameRnlManager.getInstance().resultScore = int.Parse(args["score"].ToString());
            ParentEventManager.Instance.SendEvent(ParentConstData.EventNames.GAME5_RESULT, null);

        }
        else
        {

            Debug.Log("获取游戏1结果异常！");
            UIParentComfirm.instance.ShowTips(resultMsg, null);
        }
    }



    /// <summary>
    /// Started by every login path and again after a game 7 easy-mode choice, so the training list
    /// is refreshed at both points.
    /// </summary>
    public static void getTrainingProgress()
    {
        UIParentLoading.instance.show();
        string url = ParentHttpTools.CalcNormalHeader("lesson/userDoGames");
        DictionaryList<string, string> param = new DictionaryList<string, string>();
        param.Add("userid", ParentUser.getInstance().userID);
        Debug.Log("..........0");
        HttpHelper.Post(url, param, null, OnTrainingProgressResponse);
        Debug.Log("..........1");

    }
    private static void OnTrainingProgressResponse(DictionaryList<string, string> param, JsonData body, string resultCode, string resultMsg, JsonData args)
    {
        UIParentLoading.instance.hide();
        if (resultCode == ParentConstData.RtnCode.SUCCESS)
        {

            // args must contain a games entry. It is read before initTrainingList runs.
            JsonData jd = args["games"];
            // initTrainingList runs first and freshProgress then applies the games data, so the
            // progress is laid over whatever initTrainingList sets up.
            ParentTrainingManager.getInstance().initTrainingList();
            ParentTrainingManager.getInstance().freshProgress(jd);


            ParentEventManager.Instance.SendEvent(ParentConstData.EventNames.TRAINING_PROGRESS_GET, null);

        }
        else
        {

            Debug.Log("获取游戏1结果异常！");
            UIParentComfirm.instance.ShowTips(resultMsg, null);
        }
    }
   /// <summary>
   /// Set by getLastGameResults and read by OnLastGameResultsResponse only when the reply arrives.
   /// Dispatch therefore follows the most recent call, not the call that sent the request being
   /// answered.
   /// </summary>
   public static string lastGameId = "";
    /// <summary>
    /// sceneID "0" means no scene, and the sceneid field is then left out. For example,
    /// getLastGameResults("4", "12") sends gameid 4 and sceneid 12, while getLastGameResults("1")
    /// sends only userid and gameid.
    /// </summary>
    public static void getLastGameResults(string gameId,string sceneID="0")
    {
        lastGameId = gameId;
        UIParentLoading.instance.show();
        string url = ParentHttpTools.CalcNormalHeader("lesson/lastGameResult");
        DictionaryList<string, string> param = new DictionaryList<string, string>();
        param.Add("userid", ParentUser.getInstance().userID);
        param.Add("gameid",gameId);
        if (sceneID != "0")
        {
            param.Add("sceneid", sceneID);
        }
        HttpHelper.Post(url, param, null, OnLastGameResultsResponse);
    }

    /// <summary>
    /// Each per-game handler hides the panel, stores the result and sends its own GAMEn_RESULT
    /// event, or shows the failure message. On success, listeners therefore get that game event
    /// first and GAME_RESULT_REVIEW second. Ids other than "1" to "5" reach no per-game handler, so
    /// nothing is stored for them.
    /// </summary>
    private static void OnLastGameResultsResponse(DictionaryList<string, string> param, JsonData body, string resultCode, string resultMsg, JsonData args)
    {
        if (lastGameId == "1")
        {
            OnGame1ResultResponse(param, body, resultCode, resultMsg, args);
        }
        else if (lastGameId == "2")
        {
            OnGame2ResultResponse(param, body, resultCode, resultMsg, args);
        }
        else if (lastGameId == "3")
        {
            OnGame3ResultResponse(param, body, resultCode, resultMsg, args);
        }
        else if (lastGameId == "4")
        {
            OnGame4ResultResponse(param, body, resultCode, resultMsg, args);
        }
        else if (lastGameId == "5")
        {
            OnGame5ResultResponse(param, body, resultCode, resultMsg, args);
        }
        // Event "100" fires on success, even when lastGameId matches none of "1" to "5". Listeners
        // get the game id as the argument.
        if (resultCode == ParentConstData.RtnCode.SUCCESS)
        {
            ParentEventManager.Instance.SendEvent(ParentConstData.EventNames.GAME_RESULT_REVIEW,lastGameId);
        }
        
    }


    /// <summary>
    /// The scene list is loaded into ParentGameTxyManager, the same manager game 4 results use, and
    /// is announced as GAME4_SCENELIST.
    /// </summary>
    public static void getTxySceneList()
    {
        UIParentLoading.instance.show();
        string url = ParentHttpTools.CalcNormalHeader("gameCase/sceneList");
        DictionaryList<string, string> param = new DictionaryList<string, string>();
        param.Add("userid", ParentUser.getInstance().userID);
        HttpHelper.Post(url, param, null, OnTxySceneListResponse);

    }
    private static void OnTxySceneListResponse(DictionaryList<string, string> param, JsonData body, string resultCode, string resultMsg, JsonData args)
    {
        UIParentLoading.instance.hide();
        if (resultCode == ParentConstData.RtnCode.SUCCESS)
        {
            ParentGameTxyManager.getInstance().initTalkInfoList(args);
            ParentEventManager.Instance.SendEvent(ParentConstData.EventNames.GAME4_SCENELIST, null);
        }
        else
        {

            Debug.Log("获取游戏4列表结果异常！");
            UIParentComfirm.instance.ShowTips(resultMsg, null);
        }
    }





    public static void game6Result(string processContent)
    {
        UIParentLoading.instance.show();
        // GameEnd is called before the request goes out, as in the other game submissions.
        UmengAnalysis.instance.GameEnd("6");
        string url = ParentHttpTools.CalcNormalHeader("gameResult/game6Result");
        DictionaryList<string, string> param = new DictionaryList<string, string>();
        param.Add("userid", ParentUser.getInstance().userID);
        param.Add("choices", string.Empty + processContent);
        param.Add("serialid", ParentGameManager.getInstance().gameSerialid);
        HttpHelper.Post(url, param, null, OnGame6ResultResponse);

    }
    private static void OnGame6ResultResponse(DictionaryList<string, string> param, JsonData body, string resultCode, string resultMsg, JsonData args)
    {
        UIParentLoading.instance.hide();
        if (resultCode == ParentConstData.RtnCode.SUCCESS)
        {
            // isRight is true only when the text is exactly "1". A reply of "0" or any other text
            // gives false, and a missing key throws before the event is sent.
            ParentGameWxxManager.getInstance().isRight = args["isRight"].ToString() == "1" ? true : false;
            // The reply's videoUrl value is stored in rightSoundURL.
            ParentGameWxxManager.getInstance().rightSoundURL = args["videoUrl"].ToString();
            ParentEventManager.Instance.SendEvent(ParentConstData.EventNames.GAME6_RESULT, null);
        }
        else
        {

            Debug.Log("获取游戏6结果异常！");
            UIParentComfirm.instance.ShowTips(resultMsg, null);
        }
    }



    /// <summary>
    /// Loads game 6 content. The reply is passed whole to ParentGameWxxManager.initLearnList.
    /// </summary>
    public static void game6Content()
    {
        UIParentLoading.instance.show();
        string url = ParentHttpTools.CalcNormalHeader("gameResult/game6Content");
        DictionaryList<string, string> param = new DictionaryList<string, string>();
        param.Add("userid", ParentUser.getInstance().userID);
        HttpHelper.Post(url, param, null, OnGame6ContentResponse);

    }
    private static void OnGame6ContentResponse(DictionaryList<string, string> param, JsonData body, string resultCode, string resultMsg, JsonData args)
    {
        UIParentLoading.instance.hide();
        if (resultCode == ParentConstData.RtnCode.SUCCESS)
        {
            ParentGameWxxManager.getInstance().initLearnList(args);
            ParentEventManager.Instance.SendEvent(ParentConstData.EventNames.GAME6_CONTENT, null);
        }
        else
        {

            Debug.Log("获取游戏6内容异常！");
            UIParentComfirm.instance.ShowTips(resultMsg, null);
        }
    }





    /// <summary>
    /// Loads the game 7 case list from gameCase/caseList into ParentGameGsblManager before
    /// GAME7_LIST fires.
    /// </summary>
    public static void game7List()
    {
        UIParentLoading.instance.show();
        string url = ParentHttpTools.CalcNormalHeader("gameCase/caseList");
        DictionaryList<string, string> param = new DictionaryList<string, string>();
        param.Add("userid", ParentUser.getInstance().userID);
        HttpHelper.Post(url, param, null, OnGame7ListResponse);

    }
    private static void OnGame7ListResponse(DictionaryList<string, string> param, JsonData body, string resultCode, string resultMsg, JsonData args)
    {
        UIParentLoading.instance.hide();
        if (resultCode == ParentConstData.RtnCode.SUCCESS)
        {
            ParentGameGsblManager.getInstance().initList(args);
            ParentEventManager.Instance.SendEvent(ParentConstData.EventNames.GAME7_LIST, null);
        }
        else
        {

            Debug.Log("获取游戏7列表异常！");
            UIParentComfirm.instance.ShowTips(resultMsg, null);
        }
    }



    /// <summary>
    /// Sends only the file's address and id (fileUrl and fileId as url and videoid), with caseId
    /// under the field name id. The file itself must already be stored wherever fileUrl points.
    /// </summary>
    public static void game7RecordUpload(string caseId,string fileUrl,string fileId)
    {
        UIParentLoading.instance.show();
        string url = ParentHttpTools.CalcNormalHeader("gameCase/uploadRecordUrl");
        DictionaryList<string, string> param = new DictionaryList<string, string>();
        param.Add("userid", ParentUser.getInstance().userID);
        param.Add("id", caseId);
        param.Add("url", fileUrl);
        param.Add("videoid", fileId);
        param.Add("serialid",ParentGameManager.getInstance().gameSerialid);
        HttpHelper.Post(url, param, null, OnGame7RecordUploadResponse);

    }
    private static void OnGame7RecordUploadResponse(DictionaryList<string, string> param, JsonData body, string resultCode, string resultMsg, JsonData args)
    {
        UIParentLoading.instance.hide();
        if (resultCode == ParentConstData.RtnCode.SUCCESS)
        {
            ParentEventManager.Instance.SendEvent(ParentConstData.EventNames.GAME7_RECORDUPLOAD, null);
        }
        else
        {

            Debug.Log("游戏7异常！");
            UIParentComfirm.instance.ShowTips(resultMsg, null);
        }
    }



    /// <summary>
    /// caseId is sent under the field name sceneid to the game7Result endpoint, together with the
    /// choice text and the session's serialid.
    /// </summary>
    public static void game7EasyModeChose(string caseId,string choise)
    {
        UIParentLoading.instance.show();
        string url = ParentHttpTools.CalcNormalHeader("gameResult/game7Result");
        DictionaryList<string, string> param = new DictionaryList<string, string>();
        param.Add("userid", ParentUser.getInstance().userID);
        param.Add("sceneid", caseId);
        param.Add("choices", choise);
        param.Add("serialid", ParentGameManager.getInstance().gameSerialid);
        HttpHelper.Post(url, param, null, OnGame7easyModeChoseResponse);

    }
    private static void OnGame7easyModeChoseResponse(DictionaryList<string, string> param, JsonData body, string resultCode, string resultMsg, JsonData args)
    {
        UIParentLoading.instance.hide();
        if (resultCode == ParentConstData.RtnCode.SUCCESS)
        {
            ParentEventManager.Instance.SendEvent(ParentConstData.EventNames.GAME7_EASYMODECHOSE, null);
            // After GAME7_EASYMODECHOSE is sent, the training progress is requested again, which
            // shows the loading panel once more until that reply arrives.
            getTrainingProgress();
        }
        else
        {

            Debug.Log("游戏7异常！");
            UIParentComfirm.instance.ShowTips(resultMsg, null);
        }
    }
    #endregion



    #region 进度
    /// <summary>
    /// Fetches the daily progress summary. OnScheduleListResponse spreads it over the
    /// ParentUserSchedule fields.
    /// </summary>
    public static void scheduleList()
    {
        UIParentLoading.instance.show();
        string url = ParentHttpTools.CalcNormalHeader("main/scheduleList");
        DictionaryList<string, string> param = new DictionaryList<string, string>();
        param.Add("userid", ParentUser.getInstance().userID);
        HttpHelper.Post(url, param, null, OnScheduleListResponse);
    }
    private static void OnScheduleListResponse(DictionaryList<string, string> param, JsonData body, string resultCode, string resultMsg, JsonData args)
    {
        UIParentLoading.instance.hide();
        if (resultCode == ParentConstData.RtnCode.SUCCESS)
        {


            // args is read as an array of at least three entries: index 0 is training (id, name,
            // schedule), index 1 is test and index 2 is task. A shorter array throws partway
            // through, leaving some fields updated.
            ParentUserSchedule.getInstance().trainingID = args[0]["id"].ToString();
            ParentUserSchedule.getInstance().trainingString = args[0]["name"].ToString();
            // A schedule like "75%" loses its percent sign, parses to 75 and is divided by 100 to
            // give 0.75. Text without the sign, such as "40", gives 0.4.
            ParentUserSchedule.getInstance().trainingSchedule = float.Parse(args[0]["schedule"].ToString().Replace("%", string.Empty)) / 100f;
            ParentUserSchedule.getInstance().testSchedule = float.Parse(args[1]["schedule"].ToString().Replace("%", string.Empty)) / 100f;
            ParentUserSchedule.getInstance().taskSchedule = float.Parse(args[2]["schedule"].ToString().Replace("%", string.Empty)) / 100f;

            ParentEventManager.Instance.SendEvent(ParentConstData.EventNames.SCHEDULELIST, null);
        }
        else
        {

            Debug.Log("获取每日进度列表异常！");
            UIParentComfirm.instance.ShowTips(resultMsg, null);
        }
    }
    #endregion

    #region 广告
    /// <summary>
    /// Started by every login path right after userID is set. Its reply is stored without sending
    /// any event.
    /// </summary>
    public static void advList()
    {
        UIParentLoading.instance.show();
        string url = ParentHttpTools.CalcNormalHeader("advertisement/advList");
        DictionaryList<string, string> param = new DictionaryList<string, string>();
        param.Add("userid", ParentUser.getInstance().userID);
        HttpHelper.Post(url, param, null, OnAdvListResponse);
    }
    private static void OnAdvListResponse(DictionaryList<string, string> param, JsonData body, string resultCode, string resultMsg, JsonData args)
    {
        UIParentLoading.instance.hide();
        if (resultCode == ParentConstData.RtnCode.SUCCESS)
        {
            // No event follows this call, so code that shows ads must read them from ParentApp
            // itself.
            ParentApp.getInstance().initAdvListFromJson(args);
        }
        else
        {

            Debug.Log("获取每日进度列表异常！");
            UIParentComfirm.instance.ShowTips(resultMsg, null);
        }
    
    }


    /// <summary>
    /// Adds the token only when LocalToken is not null, so a user who never logged in sends an
    /// empty field list. No loading panel is shown for this request.
    /// </summary>
    public static void update()
    {
        string url = ParentHttpTools.CalcNormalHeader("client/update");
        DictionaryList<string, string> param = new DictionaryList<string, string>();
        if (ParentUser.getInstance().LocalToken != null)
        {
            param.Add("token", ParentUser.getInstance().LocalToken);
        }
        HttpHelper.Post(url, param, null, OnUpdateResponse);
    }
    private static void OnUpdateResponse(DictionaryList<string, string> param, JsonData body, string resultCode, string resultMsg, JsonData args)
    {
        UIParentLoading.instance.hide();
        if (resultCode == ParentConstData.RtnCode.SUCCESS)
        {

            // The update information is stored in ParentApp before CLIENT_UPDATE is sent, so
            // listeners read it from there.
            ParentApp.getInstance().initUpdateInfoFromJson(args);
            ParentEventManager.Instance.SendEvent(ParentConstData.EventNames.CLIENT_UPDATE, null);
        }
        else
        {

            Debug.Log("获取升级信息异常！");
            UIParentComfirm.instance.ShowTips(resultMsg, null);
        }
    }
    #endregion
}
