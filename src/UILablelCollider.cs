using UnityEngine;

/// <summary>
/// Keeps the BoxCollider the same size as the label text so taps cover all of it.
/// </summary>
public class UILablelCollider : MonoBehaviour
{
	UILabel uilabel;
	BoxCollider boxCollider;

	// Use this for initialization
	void Start ()
	{
		uilabel = gameObject.GetComponent<UILabel> ();
		boxCollider = gameObject.GetComponent<BoxCollider> ();
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public string labelText {
		set {
			uilabel.text=value;
			// The collider size follows the new text's localSize, so the text must be set first.
			boxCollider.size=new Vector3(uilabel.localSize.x,uilabel.localSize.y,0);
		}
	}
}
