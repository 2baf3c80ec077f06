// Stand-in for the UniWebView plug-in: there is no browser; Load writes the URL to the log.
using System;
using UnityEngine;

public enum UniWebViewOrientation
{
	Portrait,
	LandScape
}

public enum UniWebViewTransitionEdge
{
	None,
	Top,
	Left,
	Bottom,
	Right
}

public struct UniWebViewEdgeInsets
{
	public int top, left, bottom, right;

	public UniWebViewEdgeInsets (int top, int left, int bottom, int right)
	{
		this.top = top;
		this.left = left;
		this.bottom = bottom;
		this.right = right;
	}
}

public class UniWebView : MonoBehaviour
{
	public delegate void LoadCompleteDelegate (UniWebView webView, bool success, string errorMessage);
	public delegate UniWebViewEdgeInsets InsetsForScreenOreitationDelegate (UniWebView webView, UniWebViewOrientation orientation);

	public event LoadCompleteDelegate OnLoadComplete;
	public event InsetsForScreenOreitationDelegate InsetsForScreenOreitation;
	public string url;
	public bool toolBarShow;

	/// <summary>
	/// Success is reported at once, inside this call, unlike the plug-in, which answers after the
	/// page has loaded.
	/// </summary>
	public void Load ()
	{
		Debug.Log ("UniWebView load " + url);
		if (OnLoadComplete != null)
			OnLoadComplete (this, true, null);
	}

	public void Show (bool fade, UniWebViewTransitionEdge edge, float duration, Action finished)
	{
		Debug.Log ("UniWebView show");
	}
}
