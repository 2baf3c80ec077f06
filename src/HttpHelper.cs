/*
 * Posts form fields on a coroutine that runs on one lazily created object kept across scene loads,
 * then passes the parsed JSON reply to the callback. A network error passes an empty JSON object
 * and the FAIL code instead.
 */
using UnityEngine;
using System.Collections;
using LitJson;

/// <summary>
/// 用WWW提交表单，解析返回的JSON（resultCode、resultMsg、args），在主线程回调
/// </summary>
public class HttpHelper : MonoBehaviour
{
	public delegate void HttpCallback (DictionaryList<string, string> param, JsonData body, string resultCode, string resultMsg, JsonData args);

	static HttpHelper instance;

	static HttpHelper getInstance ()
	{
		// Made on first use; DontDestroyOnLoad keeps running requests alive through scene changes.
		if (instance == null) {
			GameObject go = new GameObject ("HttpHelper");
			DontDestroyOnLoad (go);
			instance = go.AddComponent<HttpHelper> ();
		}
		return instance;
	}

	public static void Post (string url, DictionaryList<string, string> param)
	{
		Post (url, param, null, null);
	}

	public static void Post (string url, DictionaryList<string, string> param, object userData, HttpCallback callback)
	{
		getInstance ().StartCoroutine (getInstance ().post (url, param, callback));
	}

	IEnumerator post (string url, DictionaryList<string, string> param, HttpCallback callback)
	{
		WWWForm form = new WWWForm ();
		if (param != null) {
			// Fields are added in keyList order.
			foreach (string key in param.keyList) {
				form.AddField (key, param.getValue (key));
			}
		}
		WWW www = new WWW (url, form);
		yield return www;
		// Without a callback the reply is never read or parsed.
		if (callback == null) {
			yield break;
		}
		if (!string.IsNullOrEmpty (www.error)) {
			Debug.Log ("http error:" + url + " " + www.error);
			JsonData empty = new JsonData ();
			empty.SetJsonType (JsonType.Object);
			callback (param, empty, ParentConstData.RtnCode.FAIL, ParentConstData.RtnCode.GetErrorDesByCode (ParentConstData.RtnCode.FAIL), empty);
			yield break;
		}
		JsonData body = JsonMapper.ToObject (www.text);
		// The body's resultCode, resultMsg and args are read by name and handed on with the
		// original param.
		callback (param, body, body ["resultCode"].ToString (), body ["resultMsg"].ToString (), body ["args"]);
	}
}
