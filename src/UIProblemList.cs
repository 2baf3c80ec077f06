/*
 * Problem category screen: builds one clickable row for each entry of ParentHallData's ProblemList
 * and starts the scrolling quote text. When ParentAppStartTest holds a positive test result, it
 * also shows a guide panel pointing at that category. Start keeps the screen awake, registers for
 * PROBLEMLIST, draws from cached data, then requests categories and today's test. Clicking a row
 * stores its ID as the current test ID and opens the test intro.
 */
using UnityEngine;

public class UIProblemList : MonoBehaviour {

	public GameObject DragPanel ;
	
	public GameObject ProblemItemPrefab ;
	
	public UIFlowText flowText ;

	public GameObject IntroPanel ;

	public UISprite spriteIntroPanelBg ;
	public GameObject IntroConfirmDown ;
	public GameObject IntroConfirmUp ;
	private GameObject IntroConfirmGo ;
	private UISprite spriteIntroProblem ;
	

	public static float PROBLEM_ITEM_WIDTH= 304f;
	public static float PROBLEM_ITEM_SPACE = 13f;

	public static int LIST_SIZE = 5 ;

	// Use this for initialization
	void Start ()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep ;
		ParentEventManager.Instance.AddEvent (ParentConstData.EventNames.PROBLEMLIST, new ParentEventManager.EventCallback (problemListDataReturn)) ;
		
		refreshUI();
		
		NetTest.getClassifyList () ;
		NetTest.todayTest () ;
	}

	private void refreshUI(){
		// refreshList removes earlier items, so the reply's refreshUI redraws the list in place.
		refreshList();
		print ("UIProblem testResult:"+ParentAppStartTest.getInstance ().testResult) ;

		if(ParentAppStartTest.getInstance().testResult>0){
			IntroPanel.SetActive(true);
			initIntroUI() ;
		}else{
			IntroPanel.SetActive(false);
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnDestroy(){
		Debug.Log ("destroy");
		ParentEventManager.Instance.RemoveEvent (ParentConstData.EventNames.PROBLEMLIST, new ParentEventManager.EventCallback (problemListDataReturn)) ;
	}

	private void refreshList()
	{
		print ("refreshList..") ;
		// DestroyImmediate removes the old rows at once, so they are gone before the new rows are
		// added.
		foreach (UIProblemItem old in DragPanel.GetComponentsInChildren<UIProblemItem>())
			DestroyImmediate(old.gameObject);
		for (int i = 0; i<ParentHallData.getInstance().ProblemList.Length(); i++)
		{
			UIProblemItem problem = NGUITools.AddChild(DragPanel, ProblemItemPrefab).GetComponent<UIProblemItem>();
			//使用枚举的值
			int id = ParentHallData.getInstance().ProblemList.keyList[i];
			string name = ParentHallData.getInstance().ProblemList.getValueByIndex(i);
			problem.setProblem(i,id,name);
			UIEventListener.Get(problem.gameObject).onClick = OnGameClick;
			
			Vector3 loc = problem.transform.localPosition;
			// Rows step down from 650 by sprite height plus 13; with 100-high rows, row 3 sits at
			// 650 - 113*3 = 311.
			problem.transform.localPosition = new Vector3(loc.x,650f-(problem.uiSprite.height+PROBLEM_ITEM_SPACE)*i,loc.z);
		}

		flowText.show(ParentHallData.getInstance().FamousWordList) ;
		
		// When the result's category is at list index 5 or later, the scroll view moves along y by
		// (index - 5) * 317 (304 + 13), so index 7 moves it 634. A result missing from the list
		// gives -1, and the view does not move.
		if(ParentHallData.getInstance().ProblemList.keyList.IndexOf (ParentAppStartTest.getInstance().testResult)>LIST_SIZE-1){
			float offsetX = (ParentHallData.getInstance().ProblemList.keyList.IndexOf (ParentAppStartTest.getInstance().testResult)-LIST_SIZE)*(PROBLEM_ITEM_WIDTH+PROBLEM_ITEM_SPACE) ;
			DragPanel.GetComponent<UIScrollView>().MoveRelative(new Vector3(0,offsetX,0));
		}
		
	}

	///// 在问题界面单击问题问题跳转到测评界面
	private void OnGameClick(GameObject go)
	{
		int pID = go.GetComponent<UIProblemItem>().ProblemID;
		print ("选中的问题分类ID是："+pID);

		ParentTestManager.getInstance().currentTestId = ""+pID;
		ParentScenesManager.getInstance().gotoScene(ParentScenesManager.Scene_TestIntro);
	}
	
	private void initIntroUI(){
		if(ParentHallData.getInstance().ProblemList.Length ()<=0) return ;
		
		// The 1-based position of the chosen category; it is 0 when the category is not in the list.
		int position = ParentHallData.getInstance().ProblemList.keyList.IndexOf (ParentAppStartTest.getInstance().testResult)+1 ;

		// Position picks the mask sprite, capped at 5. Positions above 3 use the lower confirm
		// box, and the others use the upper one.
		spriteIntroPanelBg.spriteName = "蒙版-"+(position>5?5:position) ;
		
		if(position>3){
			IntroConfirmDown.SetActive(true) ;
			IntroConfirmUp.SetActive(false) ;
			IntroConfirmGo =  IntroConfirmDown;
		}else{
			IntroConfirmDown.SetActive(false) ;
			IntroConfirmUp.SetActive(true) ;
			IntroConfirmGo =  IntroConfirmUp;
		}

		spriteIntroProblem = IntroConfirmGo.transform.FindChild("SpriteDes/SpriteProblem").GetComponent<UISprite>();
		spriteIntroProblem.spriteName = ParentHallData.getInstance().ProblemList.getValue (ParentAppStartTest.getInstance().testResult);

		float posY ;
		// With a step of 317: position 1 gives 250, 3 gives -384, 4 gives 38, and 5 or more give
		// -279.
		if(position<=3){
			posY = (250-(position-1)*(PROBLEM_ITEM_WIDTH+PROBLEM_ITEM_SPACE));
		}else if(position<=5){
			posY = 38-(position-4)*(PROBLEM_ITEM_WIDTH+PROBLEM_ITEM_SPACE);
		}else{
			posY = 38-1*(PROBLEM_ITEM_WIDTH+PROBLEM_ITEM_SPACE) ;
		}
		Vector3 loc =IntroConfirmGo.gameObject.transform.localPosition;
		IntroConfirmGo.gameObject.transform.localPosition = new Vector3(loc.x,posY,loc.z);
		
	}
	
	////////////////////////////////////////首次引导
	//②一个问题引导    （点击确定 回到问题界面）
	public void OnIntroNext()
	{
		// Zeroing testResult makes later refreshUI calls keep the guide panel hidden.
		ParentAppStartTest.getInstance().testResult = 0;
		IntroPanel.SetActive(false);
	}
	

	private void problemListDataReturn(string strEvent, string args){
		refreshUI() ;
	}
}
