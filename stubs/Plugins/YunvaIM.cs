// Stand-in for the YunvaIM voice SDK. The device and the voice server are not here: a recording
// writes a small file at the path asked for, stop answers with that path, upload copies the file to
// a local folder and answers with its address, play answers finished. Callbacks come on the main
// thread, on the next frame; each call is written to the log.
using System;
using System.IO;
using UnityEngine;

namespace YunvaIM
{
	public class ImThirdLoginResp
	{
		public int result;
		public string msg, nickName, userId;
	}

	public class ImRecordStopResp
	{
		public string strfilepath;
	}

	public class ImRecordFinishPlayResp
	{
		public int result;
	}

	public class ImUploadFileResp
	{
		public int result;
		public string fileurl;
	}

	public class ImDownLoadFileResp
	{
		public int result;
		public string filename;
	}

	public class YunVaImSDK
	{
		public static readonly YunVaImSDK instance = new YunVaImSDK ();
		string recordPath;

		static void Log (string s)
		{
			Debug.Log ("YunvaIM " + s);
		}

		public int YunVa_Init (int context, uint appId, string path, bool test)
		{
			Log ("init appId=" + appId);
			return 0;
		}

		public void YunVaOnLogin (string appData, string serverId, string[] channels, int wildcard, Action<ImThirdLoginResp> callback)
		{
			Log ("login " + appData);
			Engine.Later (() => callback (new ImThirdLoginResp { result = 0, msg = "", nickName = appData, userId = serverId }));
		}

		public void YunVaLogOut ()
		{
			Log ("logout");
		}

		public void RecordStartRequest (string filePath, string ext)
		{
			Log ("record " + filePath);
			Directory.CreateDirectory (Path.GetDirectoryName (filePath));
			File.WriteAllBytes (filePath, new byte[] { 0x23, 0x21, 0x41, 0x4d, 0x52, 0x0a });
			recordPath = filePath;
		}

		public void RecordStopRequest (Action<ImRecordStopResp> callback)
		{
			Log ("stop record " + recordPath);
			string path = recordPath;
			recordPath = null;
			Engine.Later (() => callback (new ImRecordStopResp { strfilepath = path ?? "" }));
		}

		public void RecordStartPlayRequest (string filePath, string url, string ext, Action<ImRecordFinishPlayResp> callback)
		{
			Log ("play " + (string.IsNullOrEmpty (url) ? filePath : url));
			Engine.Later (() => callback (new ImRecordFinishPlayResp { result = 0 }));
		}

		public void UploadFileRequest (string filePath, string fileId, Action<ImUploadFileResp> callback)
		{
			string dir = Path.Combine (Application.persistentDataPath, "uploads");
			Directory.CreateDirectory (dir);
			string target = Path.Combine (dir, Path.GetFileName (filePath));
			bool ok = File.Exists (filePath);
			if (ok)
				File.Copy (filePath, target, true);
			string url = new Uri (target).AbsoluteUri;
			Log ("upload " + filePath + (ok ? " -> " + url : " failed"));
			Engine.Later (() => callback (new ImUploadFileResp { result = ok ? 0 : 1, fileurl = ok ? url : "" }));
		}

		public void DownLoadFileRequest (string url, string filePath, string fileId, Action<ImDownLoadFileResp> callback)
		{
			string source = url.StartsWith ("file:") ? new Uri (url).LocalPath : url;
			bool ok = File.Exists (source);
			if (ok)
				File.Copy (source, filePath, true);
			Log ("download " + url + (ok ? " -> " + filePath : " failed"));
			Engine.Later (() => callback (new ImDownLoadFileResp { result = ok ? 0 : 1, filename = filePath }));
		}
	}
}
