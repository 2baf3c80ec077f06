/*
 * Keeps training, test and task card progress on one lazily created shared instance, and all three
 * schedule values start at 0.
 */
using UnityEngine;
public class ParentUserSchedule
{
	static ParentUserSchedule instance;
	//训练进度
	public string trainingID;
	public string trainingString;
	public float trainingSchedule = 0;

	//测试进度
	public float testSchedule = 0;
	//任务卡的进度
	public float taskSchedule = 0;
	public ParentUserSchedule(){
	}
	
	public static ParentUserSchedule getInstance() {
		if(instance==null){
			instance = new ParentUserSchedule();
		}
		return instance;
	}

}
