/*
 * Shows a task card's bold title and its picture, loaded from Resources under taskcard1 by that
 * title.
 */
using UnityEngine;

/// <summary>
/// 成长历程中的任务卡条目
/// </summary>
public class UITaskItem : MonoBehaviour
{
	public UITexture textureCard;
	public UILabel lblTitle;
	ParentTaskCard taskCard;

	public ParentTaskCard TaskCard {
		get {
			return taskCard;
		}
		set {
			// Setting the card refreshes both widgets; the card and its taskData must not be null.
			taskCard = value;
			lblTitle.text = UIUtil.LabelTextBold (taskCard.taskData.title);
			textureCard.mainTexture = (Texture2D)Resources.Load ("taskcard1/" + taskCard.taskData.title, typeof(Texture2D));
		}
	}
}
