/*
 * Keeps one static list of interval actions for the whole program: OnUpdate forwards each frame to
 * every registered action, name-based calls reach a single action, and Destroy tears them all
 * down.
 */
using UnityEngine;
using System.Collections.Generic;

// Every IntervalAction is managed here: register it with AddInterval and clear all with Destroy.
public class IntervalManager 
{
	/// <summary>
	/// Static, so registrations stay until Destroy clears them.
	/// </summary>
	private static List<IntervalAction> m_IntervalList = new List<IntervalAction>();

	public static void AddInterval(IntervalAction interval){
		m_IntervalList.Add(interval);
	}

	public static void OnUpdate(){
		// Adding an action from inside an action's OnUpdate changes the list during this foreach,
		// which throws.
		foreach (IntervalAction info  in m_IntervalList) {
			info.OnUpdate();			
		}
	}

	public static void Start(string name){
		foreach (IntervalAction info  in m_IntervalList) {
			// Only the first action with a matching name is affected; later duplicates are
			// skipped, and an unknown name does nothing.
			if (info.Name.CompareTo(name) == 0) {
				info.Start();
				break;
			}
		}
	}

	public static void Stop(string name){
		foreach (IntervalAction info  in m_IntervalList) {
			if (info.Name.CompareTo(name) == 0) {
				info.Stop();
				break;
			}
		}
	}

	public static void SetTime(string name, float t){
		foreach (IntervalAction info  in m_IntervalList) {
			if (info.Name.CompareTo(name) == 0) {
				info.SetTime(t);
				break;
			}
		}
	}

	public static void Pause(bool b){
		foreach (IntervalAction info  in m_IntervalList) {
			info.Pause = b;
		}
	}


	public static void Destroy(){
		if (m_IntervalList == null) {
			return;		
		}
		foreach (IntervalAction info  in m_IntervalList) {
			info.Destroy();	
		}
		m_IntervalList.Clear();
	}  
}
