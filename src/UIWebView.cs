/*
 * When the scene starts, opens the page at webViewUrl in a web view with its toolbar.
 */
using UnityEngine;

/// <summary>
/// 网页场景（parentWebView）：用UniWebView打开webViewUrl
/// </summary>
public class UIWebView : MonoBehaviour
{
	/// <summary>
	/// Start reads it once, so it must be set before the scene loads.
	/// </summary>
	public static string webViewUrl;

	void Start ()
	{
		UniWebView webView = gameObject.AddComponent<UniWebView> ();
		webView.toolBarShow = true;
		webView.url = webViewUrl;
		webView.Load ();
		webView.Show (false, UniWebViewTransitionEdge.None, 0.4f, null);
	}
}
