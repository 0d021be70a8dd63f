using System;
using System.Collections.Generic;

/// <summary>
/// 名前付きイベントの通知クラス．
/// </summary>
public class EventDispatcher
{
	private static Dictionary<string, List<Delegate>> m_Listeners = new Dictionary<string, List<Delegate>> ();

	/// <summary>
	/// The listener is called by each dispatch of that name whose data it accepts.
	/// </summary>
	public static void addEventListener<T> (string type, Action<T> listener)
	{
		if (!m_Listeners.ContainsKey (type)) {
			m_Listeners [type] = new List<Delegate> ();
		}
		m_Listeners [type].Add (listener);
	}

	public static void dispatchEvent<T> (string type, T data)
	{
		if (!m_Listeners.ContainsKey (type)) {
			return;
		}
		foreach (Delegate listener in m_Listeners [type].ToArray ()) {
			Action<T> action = listener as Action<T>;
			if (action != null) {
				action (data);
			}
		}
	}
}
