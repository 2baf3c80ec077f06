// The part of a talk line that says how it shows: its side, whether it is a choice, a description and the chosen button.
public partial class ParentTalkItem{

	public bool isLeft;
	public bool isSelectItem;
	public string des;

	public int selectedBtnId;
	
}
