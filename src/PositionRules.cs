using UnityEngine;

/// <summary>
/// 配置のルール．列ごとの卵の数を持つ．
/// </summary>
public class PositionRules : MonoBehaviour
{
	private int[] m_EggNumInColumn;

	// シングルトン用
	private static PositionRules m_Instance = null;

	/// <summary>
	/// Needs GridsController to be awake, for the number of columns.
	/// </summary>
	private void Awake ()
	{
		if (m_Instance != null) {
			return;
		}
		m_EggNumInColumn = new int[GridsController.Instance.COL_NUMBER];
		m_Instance = this;
	}

	public static PositionRules Instance {
		get { return m_Instance; }
	}

	/// <summary>
	/// Number of eggs in each column, indexed by column.
	/// </summary>
	public int[] EggNumInColumn {
		get { return m_EggNumInColumn; }
	}

	public void DecreaseOneEggInColumn (int i)
	{
		m_EggNumInColumn [i]--;
	}
}
