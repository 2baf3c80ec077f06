public partial class ParentTalkItem{

	public bool isLeft;
	public bool isSelectItem;
	public string des;

	public int selectedBtnId;
	
}
