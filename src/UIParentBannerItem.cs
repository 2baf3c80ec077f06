/*
 * Runs one banner page: it loads the page's picture, turns a drag into a page change, and opens
 * the page's target on click. Every item reads and writes the static index, count and panel of
 * UIParentBanner, so all items and the banner share one current page. Start needs ItemData already
 * set, and the banner sets it right after creating the item. Pictures are cached under
 * persistentDataPath, keyed by the URL's hash code, so a later run reads the file instead of
 * downloading it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

public class UIParentBannerItem : MonoBehaviour
{
		public GameObject webView;
		ParentBannerItem itemData;
		/// <summary>
		/// Set by the first drag event of a gesture so that the direction is read only once;
		/// OnPress clears it together with isRight and isLeft.
		/// </summary>
		bool isTouch = false;
		bool isRight = false;
		bool isLeft = false;
		UIParentBanner manager;
		private string path = string.Empty;




		/// <summary>
		/// Write-only; it must be set before Start runs, because Start reads itemData.picUrl.
		/// </summary>
		public ParentBannerItem ItemData {
		
				set { 
						itemData = value;
				}
				
		}



		// Use this for initialization
		void Start ()
		{
				path = Application.persistentDataPath+"/ImageCache/";
			
			
				// The banner parent, used only to stop and restart its timed auto-scroll around a
				// touch.
				manager = gameObject.GetComponentInParent<UIParentBanner> ();

				isTouch = false;

				loadImageUrl (itemData.picUrl);
				

		}



		/// <summary>
		/// Only the first drag event of a gesture counts, and only if its x delta is beyond 0.5
		/// either way; a slower first movement records no direction.
		/// </summary>
		void OnDrag (Vector2 delta)
		{
				         
				
				print ("OnDrag");
				if (!isTouch) {
						
						if (delta.x > 0.5) {

								isRight = true;
						} else if (delta.x < -0.5) {

								isLeft = true;
			
						}
						isTouch = true;
						print ("...........touch：true");
				}
		}

		/// <summary>
		/// NGUI sends OnPress on both press and release; the press stops auto-scroll, and the
		/// release, after a drag or a tap, restarts it.
		/// </summary>
		void OnPress (bool isPressed)
		{
				print ("OnPress");

				if (isPressed) {
						manager.endAutoScroll ();
			
				} else {


						manager.startAutoScroll ();

			
				}


				// A left drag moves to the next index, because the panel sits at -index *
				// list_offset and a higher index shows the item further right; the bound keeps the
				// index within 0 to list_count - 1.
				if (isLeft && UIParentBanner.list_currentIndex < UIParentBanner.list_count - 1) {
						UIParentBanner.list_currentIndex++;
				} else {
			
				}


				if (isRight && UIParentBanner.list_currentIndex > 0) {
						UIParentBanner.list_currentIndex--;
			
				} else {
			
				}
				// The flags are cleared on every OnPress, so the next gesture starts with no
				// direction.
				isTouch = false;
				print ("...........touch：false");
				isLeft = false;
				isRight = false;
		}


		// Update is called once per frame
		void Update ()
		{
		
			
				// Each frame eases the shared panel toward x = -index * list_offset, so index 2
				// aims at -2160. A factor of deltaTime * 5 at 60 fps closes about a twelfth of the
				// remaining gap per frame. Every item runs this on the same panel.
				UIParentBanner.ListPanel.transform.localPosition = Vector3.Lerp (UIParentBanner.ListPanel.transform.localPosition, new Vector3 (-(UIParentBanner.list_currentIndex) * UIParentBanner.list_offset, 0, 0), Time.deltaTime * 5.0f);
		}

		void OnClick ()
		{

				print ("OnClick");
						Debug.Log ("...................点击Banner的页面" + UIParentBanner.list_currentIndex);
				// The reported id is 1-based, so index 0 sends the event "Banner_1".
				UmengAnalysis.instance.BannerDown("" + (UIParentBanner.list_currentIndex+1));
				// Type "1" loads the scene named in url and type "4" opens url as a web page; any
				// other type does nothing on click.
				if (itemData.type == "1") {//按名称加载资源包

						Application.LoadLevelAsync (itemData.url);

						return;
				}

				if (itemData.type == "4") {//打开URL
						
						openUrl (itemData.url);
						return;
				}
		}

		//OnGUI上打开webview
		void openUrl (string urlStr)
		{
				// The URL is handed over through a static field before the switch to the
				// "parentWebView" scene.
				UIWebView.webViewUrl = urlStr;
				Application.LoadLevel("parentWebView");
		}



		/// <summary>
		/// Reuses a GameObject named "WebView" if one exists, but adds a new UniWebView component
		/// on each call.
		/// </summary>
		void openUrl_new (string urlStr)
		{
				
				
				GameObject webViewObject = GameObject.Find ("WebView");
				if (webViewObject == null) {
						webViewObject = new GameObject ("WebView");
				}
			
				UniWebView webView = webViewObject.AddComponent<UniWebView> ();
				
				webView.OnLoadComplete += OnLoadComplete;
				webView.InsetsForScreenOreitation += InsetsForScreenOreitation;
				
				webView.toolBarShow = true;
				
				webView.url = urlStr;
				
				webView.Load ();
				
				webView.Show (false, UniWebViewTransitionEdge.None, 0.4f, null);	
		}

		private void OnLoadComplete (UniWebView webView, bool success, string errorMessage)
		{
				if (success) {
				} else {
						Debug.Log ("Something wrong in webview loading: " + errorMessage);
				}
		}
		
		/// <summary>
		/// Insets the web view by 100 on each side in portrait and by 5 in any other orientation.
		/// </summary>
		private UniWebViewEdgeInsets InsetsForScreenOreitation (UniWebView webView, UniWebViewOrientation orientation)
		{
				if (orientation == UniWebViewOrientation.Portrait) {
						return new UniWebViewEdgeInsets (100, 100, 100, 100);
				} else {
						return new UniWebViewEdgeInsets (5, 5, 5, 5);
				}
		}

		//加载Banner图片
		public void loadImageUrl (string url)
		{
				print ("url:" + url);
				SetAsyncImage (url, gameObject.GetComponent<UITexture> ());
		}

		private void SetAsyncImage (string url, UITexture texture)
		{
				
				if (!Directory.Exists (path)) {
						Directory.CreateDirectory (path);
				}
				
				// The cache file is named by url.GetHashCode() alone, with no extension, and this
				// same name is used for the check, the write and the read.
				if (!File.Exists (path + url.GetHashCode ())) {	
						StartCoroutine (DownloadImage (url, texture));
				} else {
						StartCoroutine (LoadLocalImage (url, texture));
				}
		}
		
		IEnumerator DownloadImage (string url, UITexture texture)
		{	
				Debug.Log ("downloading new image:" + path + url.GetHashCode ());
				WWW www = new WWW (url);
				yield return www;
				// A failed download ends the coroutine without writing a file or setting the
				// texture, so the next Start tries the download again.
				if (!string.IsNullOrEmpty (www.error)) {
						yield break;
				}
				Texture2D image = www.texture;
				// The image is re-encoded to PNG, so the cache holds PNG whatever format was
				// downloaded.
				byte[] pngData = image.EncodeToPNG ();
				File.WriteAllBytes (path + url.GetHashCode (), pngData);
				texture.mainTexture = image;
		}
		
		IEnumerator LoadLocalImage (string url, UITexture texture)
		{
				string filePath = "file:///" + path + url.GetHashCode ();
				Debug.Log ("getting local image:" + filePath);
				WWW www = new WWW (filePath);
				yield return www;
				texture.mainTexture = www.texture;
		}
}
