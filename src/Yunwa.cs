/*
 * A lazily created singleton over the YunVa IM SDK for voice recordings. init must run before
 * login. record stores the file name and id and starts an .amr file under persistentDataPath. The
 * stop callback stores the real path and sends GAME7_YUNWA_RECORDSTOP, and a successful upload
 * stores the file URL and sends GAME7_YUNWA_RECORDUPLOAD. The current* fields carry state between
 * these calls, so upload and PlayRecordNative use the path from the last stop.
 */
using YunvaIM;
using UnityEngine;
using System.IO;

public class Yunwa
{
	public const int APP_ID = 0;
	public string currentFilePath = string.Empty;
		public string currentFileName = string.Empty;//文件名  xxx
		public string currentFileID = string.Empty;//文件ID xxxxxx
		public string currentFileUrl = string.Empty;//下载文件URL 

		private static Yunwa instance = null;
	/// <summary>
	/// Created on the first call and kept for the rest of the app's life.
	/// </summary>
	public static Yunwa getInstance( )
	{
		if(instance == null)
		{
			instance = new Yunwa( );
		}
		return instance;
	}
	
	//初始化云娃SDK
	public void init()
	{		
		UnityEngine.Debug.Log ("...UNITY_ANDROID...");
		// A result of 0 means success; either outcome is only logged.
		int Result =YunVaImSDK.instance.YunVa_Init(0, (uint)APP_ID, Application.persistentDataPath, false);
		if (Result == 0)
		{
			UnityEngine.Debug.Log ("初始化成功...");
		}
		else 
		{
			UnityEngine.Debug.Log ("初始化失败...");
		}
    }
	
	//登录
	//nickname:昵称
	//uid:用户ID
	//appdata:应用相关数据
	//channelList:频道列表
	public void login()
	{
		// Braces are doubled so string.Format emits literal JSON braces; a backslash or quote in
		// the nickname is escaped so the JSON stays whole.
		string appdata=string.Format("{{\"nickname\":\"{0}\", \"uid\":\"{1}\"}}", ParentUser.getInstance().nickName.Replace("\\", "\\\\").Replace("\"", "\\\""), ParentUser.getInstance().userID);
        string[] channelList = { "0x001", "0x002" };
		YunVaImSDK.instance.YunVaOnLogin(appdata,"0",channelList,0,LoginResponse);
	}

	//登录回调
	private void LoginResponse(ImThirdLoginResp data)
	{
		if (data.result == 0)
		{
			setInfo(string.Format("login success,nickname:{0},userID:{1}", data.nickName, data.userId));
		}
		else
		{
			setInfo(data.result + string.Format("Login error：{0}", data.msg));
		}
	}

	//退出登录
	public void logout()
	{
		YunVaImSDK.instance.YunVaLogOut();
	}

	//开始录制
		public void record(string _fileName, string _fileID)
		{
			currentFileName = _fileName;
			currentFileID = _fileID;
			// A name "a" gives "<persistentDataPath>/a.amr"; the path kept later comes from the
			// stop callback, not from this string.
			string _filePath = string.Format ("{0}/{1}.amr", Application.persistentDataPath, currentFileName);
			YunVaImSDK.instance.RecordStartRequest(_filePath, string.Empty);
	}

	//结束录制
	public void stopRecord()
	{
		YunVaImSDK.instance.RecordStopRequest(StopRecordResponse );
	}

	//停止录制回调
	private void StopRecordResponse(ImRecordStopResp data)
	{
		// An empty path from the SDK changes nothing and sends no event.
		if (!string.IsNullOrEmpty(data.strfilepath))
		{
			currentFilePath =data.strfilepath;
			setInfo ("stop record:" + currentFilePath);
			ParentEventManager.Instance.SendEvent(ParentConstData.EventNames.GAME7_YUNWA_RECORDSTOP, null);
		}
	}

	//播放暂停
		public void PlayRecordNative()
		{
			// Plays the local file from the last stop, whereas PlayRecordUrl plays by URL and
			// stores it first.
			YunVaImSDK.instance.RecordStartPlayRequest(currentFilePath,string.Empty,string.Empty, PlayRecordResp);
	}

		public void PlayRecordUrl(string _fileUrl)
		{
			currentFileUrl = _fileUrl;
			UnityEngine.Debug.Log ("url:" + currentFileUrl);
			YunVaImSDK.instance.RecordStartPlayRequest(string.Empty,currentFileUrl,string.Empty, PlayRecordResp);
	}
		
		//播放录音消息完成回调
		private void PlayRecordResp(ImRecordFinishPlayResp data)
		{
			
			if (data.result == 0)
		        {
		                UnityEngine.Debug.Log("play success");
		                setInfo("play success");
		        }
		        else
		        {
		                UnityEngine.Debug.Log("play fail");
		                setInfo("play fail");

		        }	
		}

	//上传录音
		public void upload()
		{
				// Uploads under currentFileID, which the last record or download set.
				YunVaImSDK.instance.UploadFileRequest(currentFilePath, currentFileID, uploadResult);
	}
		
		//上传录音回调
		private void uploadResult (ImUploadFileResp data)
		{
			if (data.result == 0)
				{
					currentFileUrl=data.fileurl;
					UnityEngine.Debug.Log("上传成功:"+currentFileUrl);
					ParentEventManager.Instance.SendEvent(ParentConstData.EventNames.GAME7_YUNWA_RECORDUPLOAD, null);

				}
				else
				{
					UnityEngine.Debug.Log("上传失败");
				}
	}

	//下载录音
		public void download(string _fileUrl, string _fileID)
		{
			currentFileUrl = _fileUrl;
			currentFileID = _fileID;
			// The file id doubles as the name, so a download is saved as "<id>.amr".
			currentFileName = _fileID;
			string _filePath = string.Format("{0}/{1}.amr", Application.persistentDataPath, currentFileName);
			YunVaImSDK.instance.DownLoadFileRequest(currentFileUrl, _filePath, currentFileID, downloadResponese);
	}

	//下载录音回调
	private void downloadResponese(ImDownLoadFileResp data)
	{
		if (data.result == 0)
		{
			UnityEngine.Debug.Log("下载成功:" + data.filename);
		}
		else 
		{
			UnityEngine.Debug.Log("下载失败");
		}
	}

	//文件是否存在
	private bool FileExit(string filePath)
	{
		//路径存在返回True
		//路径不存在返回False
		FileInfo file = new FileInfo(filePath);
		// FileInfo.Exists is false for a directory at that path as well as for a missing file.
		return file.Exists;
	}

	//删除文件
	private void DeleteFile(string filePath)
	{
		// File.Delete does not throw when the file is missing.
		File.Delete(filePath);
	}

	/// <summary>
	/// Only logs the text.
	/// </summary>
	private void setInfo(string content)
	{
		UnityEngine.Debug.Log(content);
	}
}
