using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 連鎖のルール．盤面に出ているコンチのリストを持つ．
/// </summary>
public class ComboRules : MonoBehaviour
{
	private List<Konchi> m_EggList = new List<Konchi> ();

	// シングルトン用
	private static ComboRules m_Instance = null;

	private void Awake ()
	{
		if (m_Instance != null) {
			return;
		}
		m_Instance = this;
	}

	public static ComboRules Instance {
		get { return m_Instance; }
	}

	/// <summary>
	/// The pieces in play; a piece removes itself when it is destroyed.
	/// </summary>
	public List<Konchi> EggList {
		get { return m_EggList; }
	}
}
