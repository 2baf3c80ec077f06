/*
 * Collects the child's sex and a two-level age choice on five panels, showing one at a time, and
 * stores them in ParentUser. The static pageMode, panelName and oriScene steer it. In GetInfo mode
 * the flow runs from sex to age to an age sub-panel, then sends sex and both ages in one update.
 * In other modes it opens on panelName and saves just the edited field. After an update, the
 * USERINFO_GET event leads to the start test or back to oriScene; with bAlone set in ModifyInfo
 * mode nothing is sent and the scene returns at once.
 */
using UnityEngine;
using LitJson;
using System;



public class UIParentStartInfo : MonoBehaviour {

    public enum PanelName {
        ChildSex = 1,
        ChildAge = 2,
        ChildAgeSub1 = 3,
        ChildAgeSub2 = 4,
        ChildAgeSub3 = 5
    }
    public GameObject PanelChildSex;
    public GameObject PanelChildAge;
    public GameObject PanelChildAgeSub1;
    public GameObject PanelChildAgeSub2;
    public GameObject PanelChildAgeSub3;
 
    /// <summary>
    /// Panel opened by Start when pageMode is not GetInfo.
    /// </summary>
    public static PanelName panelName = PanelName.ChildAge;
  
   
    public enum PageMode
    {
        GetInfo=0,
        ModifyInfo
    }
    public static PageMode pageMode;
    public static string oriScene;

    void Start()
    {
        PanelChildSex.SetActive(true);
        PanelChildAge.SetActive(true);
        PanelChildAgeSub1.SetActive(true);
        PanelChildAgeSub2.SetActive(true);
        PanelChildAgeSub3.SetActive(true);

        UIEventListener.Get(PanelChildSex.transform.FindChild("ButtonSexBoy").gameObject).onClick = SexSelected;
        UIEventListener.Get(PanelChildSex.transform.FindChild("ButtonSexGirl").gameObject).onClick = SexSelected;
        // Buttons are named ButtonAge1 and up, with 3, 4, 6 and 3 per panel; the handlers read the
        // last character as the number, so each name must end in a single digit.
        for (int i=1;i<=3;i++) {
            UIEventListener.Get( PanelChildAge.transform.FindChild("ButtonAge"+i).gameObject).onClick = AgeSelected;
            
        }
        for (int i = 1; i <= 4; i++)
        {
            UIEventListener.Get(PanelChildAgeSub1.transform.FindChild("ButtonAge" + i).gameObject).onClick = AgeSubSelected;
        }
        for (int i = 1; i <= 6; i++)
        {
            UIEventListener.Get(PanelChildAgeSub2.transform.FindChild("ButtonAge" + i).gameObject).onClick = AgeSubSelected;
        }
        for (int i = 1; i <= 3; i++)
        {
            UIEventListener.Get(PanelChildAgeSub3.transform.FindChild("ButtonAge" + i).gameObject).onClick = AgeSubSelected;
        }
        if(pageMode==PageMode.GetInfo)
        gotoPanel(PanelName.ChildSex);

        else
            gotoPanel(panelName); 
    

       
        ParentEventManager.Instance.AddEvent(ParentConstData.EventNames.USERINFO_GET, userInfoReturn);
        
                
    }

	// Update is called once per frame
	void Update () {
	
	}
    void OnDisable() {
        ParentEventManager.Instance.RemoveEvent(ParentConstData.EventNames.USERINFO_GET, userInfoReturn);
    }
    /// <summary>
    /// Any name not ending in "Boy" counts as girl, Sex 0. In GetInfo mode nothing is sent yet,
    /// since the sex goes out together with the ages in AgeSubSelected.
    /// </summary>
    public void SexSelected(GameObject go) {
        if (go.name.EndsWith("Boy"))
        {
            ParentUser.getInstance().Sex = 1;
        }
        else
        {
            ParentUser.getInstance().Sex = 0;
        }
        if (pageMode == PageMode.GetInfo)
        {
            gotoPanel(PanelName.ChildAge);
        }
        else if (ParentAppConfig.bAlone)
        {
            ParentScenesManager.getInstance().gotoScene(oriScene);
        }
        else {

            DictionaryList<string, string> updateInfoList = new DictionaryList<string, string>();
            updateInfoList.Add("sex", string.Empty + ParentUser.getInstance().Sex);
            NetTest.userInfoUpdate(updateInfoList);
           
        }
  
    }

    /// <summary>
    /// Stores a zero-based age group from the name's last digit, e.g. ButtonAge2 gives age1 = 1,
    /// then opens the matching sub-panel; the value is sent later, together with age2.
    /// </summary>
    public void AgeSelected(GameObject go)
    {
        print(go.name);
        ParentUser.getInstance().age1 = int.Parse(go.name.Substring(go.name.Length-1))-1;
        print("Age1:" + ParentUser.getInstance().age1);
        if (go.name == "ButtonAge1")
        {
            gotoPanel(PanelName.ChildAgeSub1);
        }
       else if (go.name == "ButtonAge2")
        {
           
            gotoPanel(PanelName.ChildAgeSub2);
            print("222222222222222");
        }

        else if (go.name == "ButtonAge3")
        {
            gotoPanel(PanelName.ChildAgeSub3);
            print("33333333333333333333333");
        }

    }

    /// <summary>
    /// Stores age2 the same way, e.g. ButtonAge6 on the second sub-panel gives 5. GetInfo sends sex
    /// and both ages; ModifyInfo sends just the two age fields unless bAlone is set.
    /// </summary>
    public void AgeSubSelected(GameObject go)
    {
        ParentUser.getInstance().age2 = int.Parse(go.name.Substring(go.name.Length - 1))-1;
        print("Age2:" + ParentUser.getInstance().age2);
        if (pageMode == PageMode.GetInfo)
        {
            DictionaryList<string, string> updateInfoList = new DictionaryList<string, string>();
            updateInfoList.Add("sex", string.Empty + ParentUser.getInstance().Sex);
            updateInfoList.Add("agetype1", string.Empty + ParentUser.getInstance().age1);
           updateInfoList.Add("agetype2", string.Empty + ParentUser.getInstance().age2);
        
           NetTest.userInfoUpdate(updateInfoList);
        }

        else if (ParentAppConfig.bAlone)
        {
            ParentScenesManager.getInstance().gotoScene(oriScene);
        }

        else
        {
            DictionaryList<string, string> updateInfoList = new DictionaryList<string, string>();
        
            updateInfoList.Add("agetype1", string.Empty + ParentUser.getInstance().age1);
            updateInfoList.Add("agetype2", string.Empty + ParentUser.getInstance().age2);

            NetTest.userInfoUpdate(updateInfoList);
           

        }

    }

    /// <summary>
    /// Each panel is active exactly when it matches the argument. The parameter shadows the static
    /// panelName, so this call leaves that field unchanged.
    /// </summary>
    public void gotoPanel(PanelName panelName)
    {
        PanelChildSex.SetActive(panelName == PanelName.ChildSex);
        PanelChildAge.SetActive(panelName == PanelName.ChildAge);
        PanelChildAgeSub1.SetActive(panelName == PanelName.ChildAgeSub1);
        PanelChildAgeSub2.SetActive(panelName == PanelName.ChildAgeSub2);
        PanelChildAgeSub3.SetActive(panelName == PanelName.ChildAgeSub3);

        print("gotoPanel:" + panelName);

    }

    /// <summary>
    /// Runs on USERINFO_GET: first-time entry goes on to the start test, while an edit returns to
    /// oriScene.
    /// </summary>
    private void userInfoReturn( string strEvent, string args )
    {
        if (pageMode == PageMode.GetInfo)
        {
            ParentScenesManager.getInstance().gotoScene(ParentScenesManager.Scene_StartTest);
        }

        else if (pageMode == PageMode.ModifyInfo)
        {
            ParentScenesManager.getInstance().gotoScene(oriScene);


        }

    }
}
