/*
 * Shows the start questionnaire page by page, rebuilding the question items from
 * ParentAppStartTest whenever the page index changes. Submitting stores the test result, sets the
 * user's guide flag to 1 and sends it. The USERINFO_GET event then opens the problems scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIParentStartTest : MonoBehaviour {

    public GameObject pageGo;
    public GameObject TestItemPrefab;
    public GameObject firstGo;
    public GameObject lastGo;
    public GameObject commonGo;
    public UILabel lblPage;
    public int pageIndex = 0;
	// Use this for initialization
	void Start () {
        pageGo.SetActive(true);
        pageIndex = 0;
        gotoPage();
        NetTest.getClassifyList();
        ParentEventManager.Instance.AddEvent(ParentConstData.EventNames.USERINFO_GET, userInfoReturn);
        
     
    }

	// Update is called once per frame
	void Update () {
	
	}
    void OnDisable() {
        ParentEventManager.Instance.RemoveEvent(ParentConstData.EventNames.USERINFO_GET, userInfoReturn);
    }

    /// <summary>
    /// DestroyImmediate removes the old items at once rather than at the end of the frame. One
    /// prefab per item on the page is then added with its id and selected state.
    /// </summary>
    private void initPage(){
     GameObject questionContainer = pageGo.transform.FindChild("QuestionContainer").gameObject;
     List<ParentAppStartTestItem> pageItems = ParentAppStartTest.getInstance().getItemListInPage(pageIndex);
     UIStartTestItem[] oldItems = questionContainer.GetComponentsInChildren<UIStartTestItem>();
     foreach (UIStartTestItem oldItem in oldItems)
     {
         DestroyImmediate(oldItem.gameObject);
     }
     for (int i = 0; i < pageItems.Count; i++)
     {

         UIStartTestItem testItem = NGUITools.AddChild(questionContainer, TestItemPrefab).GetComponent<UIStartTestItem>();
         testItem.ItemID = pageItems[i].itemID;
         testItem.BSelected = pageItems[i].bSelected;
         Vector3 tmpPos = testItem.transform.localPosition;
         // Items step down 204 units from y 357, giving 357, 153 and -51.
         testItem.transform.localPosition = new Vector3(tmpPos.x, 357 - 204 * i, tmpPos.z);
     }
        // The page is shown one-based, e.g. index 0 of 4 pages reads 1/4.
        lblPage.text = (pageIndex+1)+"/"+ ParentAppStartTest.getInstance().pageCount;
    }

    public void NextPageDown()
    {
        pageIndex += 1;
        gotoPage();
    }

    public void PrePageDown()
    {
        pageIndex -= 1;
        gotoPage();
    }

    /// <summary>
    /// The result is stored before the update is sent; the scene changes only in userInfoReturn.
    /// </summary>
    public void SubmitDown()
    {
        int result = ParentAppStartTest.getInstance().getTestResult();
       
        ParentAppStartTest.getInstance().testResult = result;
        
        print("结果是:"+ ParentAppStartTest.getInstance().testResult+"_"+ParentHallData.getInstance().ProblemList.getValue(result));
        DictionaryList<string, string> updateInfoList = new DictionaryList<string, string>();
        ParentUser.getInstance().guide = 1;
        updateInfoList.Add("guide", string.Empty + ParentUser.getInstance().guide);

        NetTest.userInfoUpdate(updateInfoList);



    }
    /// <summary>
    /// Page type 0, 1 or 2 picks the first, middle or last button group; any other value hides all
    /// three.
    /// </summary>
    public void gotoPage()
    {
        firstGo.SetActive(ParentAppStartTest.getInstance().getPageType(pageIndex) == 0);
        commonGo.SetActive(ParentAppStartTest.getInstance().getPageType(pageIndex) == 1);
        lastGo.SetActive(ParentAppStartTest.getInstance().getPageType(pageIndex) == 2);
        initPage();
    }


    private void userInfoReturn(string strEvent, string args)
    {
       
            ParentScenesManager.getInstance().gotoScene(ParentScenesManager.Scene_Problems);

      
    }
}
