// Stand-in for the engine's own UI namespace (UnityEngine.UI), which ParentUser.cs names but
// does not use: it holds only a plain text widget.
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text;
	}
}
