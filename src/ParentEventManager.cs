/*
 * Keeps one shared table that maps event names to lists of callbacks, created on first use of
 * Instance. AddEvent registers a callback under a name, RemoveEvent takes it off again, and
 * SendEvent calls each callback registered for that name in the order they were added. Every call
 * receives both the event name and a single string argument.
 */
using UnityEngine;
using System.Collections.Generic;

public class ParentEventManager{
	public delegate void EventCallback(string strEvent, string args);

	private Dictionary<string,List<EventCallback>> m_EventDic;

	private static ParentEventManager m_Instance = null;
	public static ParentEventManager Instance{
		get{
			if (m_Instance==null) {
				m_Instance = new ParentEventManager();
			}
			return m_Instance;
		}
	}

	private ParentEventManager(){
		m_EventDic = new Dictionary<string,List<EventCallback>>();
	}

	//加载回调
	public bool AddEvent(string strEvent, EventCallback cb){
		List<EventCallback> callbackList = null;
		if (m_EventDic.TryGetValue (strEvent, out callbackList)) {
			//判断事件是否已经存在这个回调函数
			foreach (EventCallback callback in callbackList) {
				// Delegate Equals compares the target object and the method, so the same method on
				// the same object counts as a duplicate and is rejected with false.
				if (callback.Equals (cb)) {
					return false;
				}
			}
			callbackList.Add (cb);
		} else {
			callbackList = new List<EventCallback> ();
			callbackList.Add (cb);
			m_EventDic.Add (strEvent, callbackList);
		}
		return true;
	}
	
	//移除回调
	public bool RemoveEvent(string strEvent, EventCallback cb){
		List<EventCallback> callbackList = null;
		if (m_EventDic.TryGetValue (strEvent, out callbackList)) {
			return callbackList.Remove (cb);
		}
		return false;
	}
	
	//发送事件
	public void SendEvent(string strEvent, string args){
		List<EventCallback> callbackList = null;
		if (m_EventDic.TryGetValue (strEvent, out callbackList)) {
			foreach(EventCallback callback in callbackList)
			{
				callback(strEvent, args);
			}
		}
	}
}
