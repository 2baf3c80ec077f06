/*
 * Plays the hard mode of game 7, where the user records a spoken reply to a scenario. uiStatus
 * picks one of three panels: new when the item has no recording URL, result once it has one, and
 * modify to record again. Holding the record button starts a Yunwa recording and releasing it
 * stops it. The record-stop event uploads the file except in modify mode, where ModifiySubmitDown
 * uploads instead. The upload event stores the returned URL on the item and reports it through
 * NetTest, and the server's reply switches to the result panel. Sample answers play from per-item
 * clip arrays.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIParentGsblHard : MonoBehaviour {

	public UILabel lblTitle;
	public GameObject goContentNew;
	public GameObject goContentResult;
	public GameObject goContentModify;
	public UIButton btnRecord;
	public UIButton btnModifyRecord;
	public AudioClip[] rightAudioList_man;
	public AudioClip[] rightAudioList_women;
	public GameObject goRecordStatus;
	public UILabel lblIndex;

	private int uiStatus = 1;//1:new 2:result 3:modify
	private AudioSource audioScr;
	private ParentGameGsblItemHard currentData;

	void Start () {
		audioScr = GetComponent<AudioSource>();
		currentData = ParentGameGsblManager.getInstance().currentItem as ParentGameGsblItemHard;

		// An empty URL means the user has not recorded for this item yet.
		if(currentData.userRecordUrl == string.Empty){
			uiStatus = 1;
		}else{
			uiStatus = 2;
		}

		refreshUI();

		ParentEventManager.Instance.AddEvent(ParentConstData.EventNames.GAME7_YUNWA_RECORDSTOP, new ParentEventManager.EventCallback(game7YunwaRecordStopReturn));
		ParentEventManager.Instance.AddEvent(ParentConstData.EventNames.GAME7_YUNWA_RECORDUPLOAD, new ParentEventManager.EventCallback(game7YunwaRecordUploadReturn));
		ParentEventManager.Instance.AddEvent(ParentConstData.EventNames.GAME7_RECORDUPLOAD, new ParentEventManager.EventCallback(game7RecordUploadReturn));

	}

	void OnDestroy(){
		Debug.Log("destroy");
		ParentEventManager.Instance.RemoveEvent(ParentConstData.EventNames.GAME7_YUNWA_RECORDSTOP, new ParentEventManager.EventCallback(game7YunwaRecordStopReturn));
		ParentEventManager.Instance.RemoveEvent(ParentConstData.EventNames.GAME7_YUNWA_RECORDUPLOAD, new ParentEventManager.EventCallback(game7YunwaRecordUploadReturn));
		ParentEventManager.Instance.RemoveEvent(ParentConstData.EventNames.GAME7_RECORDUPLOAD, new ParentEventManager.EventCallback(game7RecordUploadReturn));
	}

	void Update () {				
	}

	void refreshUI(){
		lblTitle.text = currentData.des;
		goContentNew.SetActive(false);
		goContentResult.SetActive(false);
		goContentModify.SetActive(false);

		switch(uiStatus){
		case 1:
			goContentNew.SetActive(true);
			// onPress passes true on press and false on release; assigning it replaces any earlier
			// handler, so repeated redraws do not stack handlers.
			UIEventListener.Get(btnRecord.gameObject).onPress = RecordPressed;
			break;
		case 2:
			goContentResult.SetActive(true);
			break;
		case 3:
			goContentModify.SetActive(true);
			UIEventListener.Get(btnModifyRecord.gameObject).onPress = RecordPressed;
			break;
		}

		lblIndex.text = UIUtil.LabelTextBold("" + (currentData.index + 1));
	}

	private void RecordPressed(GameObject button, bool state){
		print ("......RecordPressed......." + state);
		if(state){
			// The name joins the user id, a fixed tag and the item id, so recordings are named per
			// user and item.
			string fileName = ParentUser.getInstance().userID + "_GAME7_USERRECORD_" + currentData.id;
			Yunwa.getInstance().record(fileName, fileName);
			goRecordStatus.SetActive(true);
		}else{
			Yunwa.getInstance().stopRecord();
			goRecordStatus.SetActive(false);
		}
	}
	
	public void PlayUserRecord(){
		print ("...PlayUserRecord...");
		Yunwa.getInstance().PlayRecordUrl(currentData.userRecordUrl);
		// Log codes in this class: 1 upload, 2 sample playback, 3 playback of the user's own
		// recording.
		LogRecord.gameRecordLog_7_hard(currentData.id, 3);
	}

	//录音
	public void PlayRightRecord(){
		AudioClip clip = null;
		// The clip is chosen by the item's position in hardModeList, so both clip arrays must
		// follow that list's order and be at least as long.
		int index = ParentGameGsblManager.getInstance().hardModeList.getValueIndex(currentData);
		// Integer Random.Range(0,4) returns 0 to 3, so the man clip plays only on 3, one time in
		// four, and the woman clip otherwise.
		if(UnityEngine.Random.Range(0,4) > 2){
			clip = rightAudioList_man[index];
		}else{
			clip = rightAudioList_women[index];
		}

		AudioSource.PlayClipAtPoint(clip,transform.localPosition);
		LogRecord.gameRecordLog_7_hard(currentData.id, 2);
		// Schedules stopPlayAni for when the clip finishes.
		Invoke("stopPlayAni", clip.length);
		print ("音效时间:" + clip.length);
	}

	private void stopPlayAni(){
	}

	IEnumerator DownloadSound(){
		WWW www = new WWW("http://media.example/cms/webgame/clinet/20.mp3");
		yield return www;
		UnityEngine.Debug.Log("加载完成");
		audioScr.clip = www.audioClip;
		audioScr.Play();
	}

	public void ModifyCancelDown(){
		// Cancel returns to the result panel; the item's stored recording URL is left as it was.
		uiStatus = 2;
		refreshUI();
	}

	/// <summary>
	/// In modify mode the stop event does not upload, so a new recording is sent only when the user
	/// submits.
	/// </summary>
	public void ModifiySubmitDown(){
		Yunwa.getInstance().upload();
		LogRecord.gameRecordLog_7_hard(currentData.id, 1);
	}

	public void ModefyDown(){
		uiStatus = 3;
		refreshUI();
	}

	public void MoreCaseDown(){
		ParentScenesManager.getInstance().gotoScene(ParentScenesManager.Scene_GameGsblList);
	}


	private void game7YunwaRecordStopReturn(string strEvent, string args){
		if(uiStatus != 3){
			Yunwa.getInstance().upload();
			LogRecord.gameRecordLog_7_hard(currentData.id, 1);
		}
	}

	private void game7YunwaRecordUploadReturn(string strEvent, string args){
		// The URL is stored on the item before the server report, whose reply raises
		// GAME7_RECORDUPLOAD.
		currentData.userRecordUrl = Yunwa.getInstance().currentFileUrl;
		NetTest.game7RecordUpload(currentData.id,Yunwa.getInstance().currentFileUrl,Yunwa.getInstance().currentFileID);
	}

	private void game7RecordUploadReturn(string strEvent, string args){
		// After the server confirms the upload, the result panel shows whichever panel was open.
		uiStatus = 2;
		refreshUI();
	}
}
