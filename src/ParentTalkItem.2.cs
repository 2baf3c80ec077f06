public class ParentTalkItem{

	public bool isLeft;
	public bool isSelectItem;
	public string des;
	public int expressionID;

	public int selectedBtnId;
	
}
