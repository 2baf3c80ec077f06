/*
 * Plays a branching dialogue from ParentTalkManager's talk tree. For each chosen node, the
 * coroutine adds its lines one by one as chat bubbles, pausing by text length, then shows the
 * node's question and its answer buttons. It also adjusts and shows the intimacy value and appends
 * the node's result text to resultStr. Picking an answer runs the same coroutine on that child. A
 * leaf shows the result button after two seconds, and that button either opens the result scene
 * directly when bAlone is set or sends the talk result and waits for TALKRESULT.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIParentTalk : MonoBehaviour {
    public UIScrollView svTalk;

    public GameObject childTalkItemPrefab;
    public GameObject parentTalkItemPrefab;

    public UIButton[] answerTalkBtnList;
    public UILabel[] answerTalkLblList;
	
	public GameObject confirmObj;
	public UILabel lblConfirm;
	public UIValueStar satisfactionValue;
	public UILabel lblTalkTitle;
	
	public GameObject bgBig;
	public GameObject bgSmall;
	public GameObject answerListGo;
	public GameObject btnResult;
	public GameObject waitAni;
	
	public UITexture txtSceneBg;

    // Use this for initialization
    void Start() {
		
		// Reset here because choseNode appends to it for each non-root node and the result screen
		// reads it.
		ParentTalkManager.getInstance().resultStr = string.Empty;
		
		for (int i = 0; i < answerTalkBtnList.Length; i++) {
			UIButton btn = answerTalkBtnList[i];
			UIEventListener.Get(btn.gameObject).onClick = answerTalkBtnDown;
		}
		
		StartCoroutine(choseNode(ParentTalkManager.getInstance().talkTree.rootNode));
		lblTalkTitle.text = UIUtil.LabelTextBold(ParentTalkManager.getInstance().talkDes);
		txtSceneBg.mainTexture = Resources.Load("talkbg/" + ParentTalkManager.getInstance().talkBg, typeof(Texture2D)) as Texture2D;
		
		// GetComponentInChildren skips inactive objects, so the panel is shown just long enough to
		// find its button.
		confirmObj.SetActive(true);
		UIEventListener.Get(confirmObj.GetComponentInChildren<UIButton>().gameObject).onClick = confirmDown;
		confirmObj.SetActive(false);
		refreshSatisfationValue();
		
		btnResult.SetActive(false);
		waitAni.SetActive(false);
		
		ParentEventManager.Instance.AddEvent(ParentConstData.EventNames.TALKRESULT, talkResultReturn );
    }

    // Update is called once per frame
    void Update() {

    }
	
	void OnDestroy(){
		Debug.Log("destroy");
		ParentEventManager.Instance.RemoveEvent(ParentConstData.EventNames.TALKRESULT, talkResultReturn);
	}
	
	IEnumerator choseNode(ParentTreeNode node) {
		ParentTalkManager.getInstance().setProgress(node.nodeId);
		ParentTalkManager.getInstance().serverRecordLog();
		
		// Answer slots are emptied and their buttons' colliders disabled, so nothing can be picked
		// while the lines play.
		for (int i = 0; i < 3; i++) {
			answerTalkLblList[i].gameObject.GetComponentInParent<BoxCollider>().enabled = false;
			answerTalkLblList[i].text = string.Empty;
		}
		answerListGo.SetActive(false);
		
		// A tall clip region (y -60, height 1500) is used while the answer list is hidden.
		Vector4 range = svTalk.GetComponent<UIPanel>().baseClipRegion;
		svTalk.GetComponent<UIPanel>().baseClipRegion = new Vector4(range.x, -60, range.z, 1500);
		svTalk.ResetPosition();
		
		ParentTalkManager.getInstance().talkTree.setCurrentNode(node.nodeId);
		
        
        int changeValue = ParentTalkManager.getInstance().getIntimacyChangeValue(node.value);
		ParentTalkManager.getInstance().changeIntimacyValue(changeValue);
		refreshSatisfationValue();
		
		foreach (string talkStr in node.answerTalkList) {
			if (talkStr.Length > 0) {
				// A line is "speaker:text" or "speaker:expression:text"; the text may hold colons, and a
				// line with no colon is all text, spoken by the child.
				string[] strdata = talkStr.Split(new char[]{':'}, 3);
				int itemType = 0;
				int itemExpression = 0;
				string itemContent = string.Empty;
				// With fewer than three parts, or a non-numeric middle part, the expression is 0
				// and the text is everything after the first colon. For example, "m:2:hi" gives
				// type 2, expression 2 and text "hi", while "c:a:b" gives type 0 and text "a:b".
				// With no colon, IndexOf returns -1, so the whole line is kept.
				if(strdata.Length < 3 || !int.TryParse(strdata[1], out itemExpression)){
					itemType = getTalkItemTypeBy(strdata[0]);
					itemExpression = 0;
					itemContent = talkStr.Substring(talkStr.IndexOf(':') + 1);
				}
				else {
					itemType = getTalkItemTypeBy(strdata[0]);
					itemExpression = int.Parse(strdata[1]);
					itemContent = strdata[2];
				}
				
				addTalkItem(itemContent, itemType, itemExpression);
				// The pause is 0.19 s per character, e.g. 2.66 s for 14 characters.
				yield return new WaitForSeconds(itemContent.Length * 0.19f);
			}
        }
        if(!node.isLeaf){
			if (node.questionConetnt.Length > 0) {
				addTalkItem(node.questionConetnt, 0, node.answerExpressionID);
			}
			yield return new WaitForSeconds(1.5f);
			answerListGo.SetActive(true);
			
			Vector4 range1 = svTalk.GetComponent<UIPanel>().baseClipRegion;
			svTalk.GetComponent<UIPanel>().baseClipRegion = new Vector4(range1.x, 190, range1.z, 1000);
			svTalk.ResetPosition();
			
			// A node may have at most three children, one per label slot; unused slots stay empty
			// and disabled.
			for (int i = 0; i < ParentTalkManager.getInstance().talkTree.currentNodeChildList.Count; i++) {
				answerTalkLblList[i].gameObject.GetComponentInParent<BoxCollider>().enabled = true;
				answerTalkLblList[i].text = UIUtil.LabelTextBold(ParentTalkManager.getInstance().talkTree.currentNodeChildList[i].answerBtnContent);
			}
		}
		else {//当前是叶子节点
			for (int i = 0; i < 3; i++) {
				answerTalkLblList[i].text = string.Empty;
			}
		}
		
		// The root adds no result text; other nodes append their result from talkResultList as a
		// bullet line ending in CRLF.
		if(!node.isRoot) {
			print("node.resultID" + node.resultID);
			ParentTalkManager.getInstance().resultStr += "‧" + ParentTalkManager.getInstance().talkResultList.getValue(node.resultID)+ "\r\n";
		}
		
		if (node.isLeaf) {
			Invoke("showResultButton", 2.0f);
		}
    }

	
	/// <summary>
	/// "c" gives 0, "f" gives 1, "m" gives 2 and anything else gives 0. Type 0 uses the child
	/// bubble prefab and the others use the parent prefab.
	/// </summary>
	public int getTalkItemTypeBy(string s){
		int type = 0;
		if(s == "c"){
			type = 0;
		}
		if(s == "f"){
			type = 1;
		}
		if(s == "m"){
			type = 2;
		}
		
		return type;
	}
	
    public void refreshSatisfationValue() {
        satisfactionValue.setCurrentNum(ParentTalkManager.getInstance().IntimacyValue);
    }
    /// <summary>
    /// Records the item in the manager and places its bubble 200 units down per item, counting this
    /// one, so the third item sits at y -600. The waiting animation comes back 0.5 s later.
    /// </summary>
    public void addTalkItem(string _content, int _type, int _expressionID ) {
		waitAni.SetActive(false);
		
        ParentTalkItem talkItem = new ParentTalkItem();
        talkItem.talkType = _type;
        talkItem.content = _content;
		talkItem.expressionID = _expressionID;
        ParentTalkManager.getInstance().addTalkItem(talkItem);

        UITalkItem talkItemGo = NGUITools.AddChild(svTalk.gameObject, talkItem.talkType == 0 ? childTalkItemPrefab : parentTalkItemPrefab).GetComponent<UITalkItem>();
        talkItemGo.talkData = talkItem;
       
        Vector3 tmpPos = talkItemGo.transform.localPosition;
        talkItemGo.transform.localPosition = new Vector3(tmpPos.x, -200 * ParentTalkManager.getInstance().talkItemList.Count, tmpPos.z);
		
        svTalk.ResetPosition();
		

		Invoke("showWaitAni", 0.5f);
    }
	
	public void showWaitAni(){
		waitAni.SetActive(true);
	}
	
	
	public void answerTalkBtnDown(GameObject go) {
		print(go.gameObject.name);
		// The button name must end in a digit from 0 to 2, which indexes the current node's
		// children.
		int index = int.Parse(go.gameObject.name.Substring(go.gameObject.name.Length - 1));
		
		ParentTreeNode nextNode = ParentTalkManager.getInstance().talkTree.currentNodeChildList[index];
		if(nextNode.isLeaf){
			print("当前已经是叶子节点拉！！！");
			StartCoroutine(choseNode(ParentTalkManager.getInstance().talkTree.currentNodeChildList[index]));
		}
		else{
			StartCoroutine(choseNode(ParentTalkManager.getInstance().talkTree.currentNodeChildList[index]));
		}
	}
	
	/// <summary>
	/// Restores a mid-size clip region (y -2, height 1378) for the finished talk and shows the
	/// result button.
	/// </summary>
	public void showResultButton(){
		Vector4 range = svTalk.GetComponent<UIPanel>().baseClipRegion;
		svTalk.GetComponent<UIPanel>().baseClipRegion = new Vector4(range.x, -2, range.z, 1378);
		svTalk.ResetPosition();
		
		btnResult.SetActive(true);
		waitAni.SetActive(false);
	}
	
	public void talkOver(){
		if(ParentAppConfig.bAlone) {
			ParentScenesManager.getInstance().gotoScene(ParentScenesManager.Scene_TalkResult);
		}else{
			NetTest.talkResult(ParentTalkManager.getInstance().talkID,ParentTalkManager.getInstance().IntimacyValue);
		}	
	}
	
	public void confirmDown(GameObject go){
		print("confirmDown+++++++++++");
		confirmObj.SetActive(false);
	}
	
	IEnumerator wait(float time){
		yield return new WaitForSeconds(time);
		print("...");
	}


    public void resultDown()
    {
        talkOver();
    }
	 private void talkResultReturn( string strEvent, string args )
     {

         ParentScenesManager.getInstance().gotoScene(ParentScenesManager.Scene_TalkResult);
        
     }
}
