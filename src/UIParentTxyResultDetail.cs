/*
 * Shows the answers the parent picked, rebuilt by ParentGameTxyManager from its progress string
 * with one label each, plus the explanation text the manager returns for that path.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIParentTxyResultDetail : MonoBehaviour {
    public UILabel[] lblChoises;
    public UILabel lblExplain;
    public string[] EXPLAIN_DATA = { "当孩子抱怨上学太辛苦而放假真幸福的时候，你能够听出孩子对学校生活的厌恶和对假期的期待并表达出来，这说明你有非常棒的倾听能力和反馈能力哦！" +
                                     "     孩子想回老家看望爷爷奶奶说明了什么？孩子对爷爷奶奶很想念哦！恭喜你又答对了，你的共情能力也是一流哦！孩子有你这样的家长真的是太！幸！运！啦！", ""
                                        +  "当孩子抱怨上学太辛苦而放假真幸福的时候，你能够听出孩子对学校生活的厌恶和对假期的期待并表达出来，这说明你有非常棒的倾听能力和反馈能力哦！" +
                                     "     孩子想回老家看望爷爷奶奶说明了什么？孩子对爷爷奶奶很想念哦！你的回答虽然是孩子的想法，却直接跳过了孩子的感受直接晋升到了行为。我们常常这样做，但试试只表达孩子的感受吧，你会发现孩子会更爱你哦！",""
                                     +  "当孩子抱怨上学太辛苦而放假真幸福的时候，你没能听出孩子对学校生活的厌恶和对假期的期待并表达出来。" + 
                                     "更可怕的是你竟然还在跟孩子讲学习的重要性！你的倾听和反馈能力实在让人不敢恭维！你的话语让孩子非常不高兴，你感受到了也能够表达出来孩子心中的委屈，这说明你还是存在着共情的潜质的，不过这种潜质还需要再挖掘哦！",""
                                     + "当孩子抱怨上学太辛苦而放假真幸福的时候，你没能听出孩子对学校生活的厌恶和对假期的期待并表达出来。" + 
                                     "更可怕的是你竟然还在跟孩子讲学习的重要性！你的倾听和反馈能力实在让人不敢恭维！你的话语让孩子非常不高"};
	void Start () {
        refreshUI();
	}
	
	// Update is called once per frame
	void Update () {
	}
    private void refreshUI() {
        // The nodes come from the progress saved during the conversation, so that state must still
        // be in the manager.
        List<ParentGameTxyTreeNode> itemList =  ParentGameTxyManager.getInstance().getShowItemFromProgressStr();

        // Labels are filled in order; a path longer than lblChoises throws, and labels past its
        // end are left as they are.
        for (int i = 0; i < itemList.Count; i++) {
            lblChoises[i].text = UIUtil.LabelTextBold(itemList[i].answerBtnContent);
        }

        //得到说明
        lblExplain.text = ParentGameTxyManager.getInstance().getResultDetail();
    }
}
