using UnityEngine;

/// <summary>
/// 得点の種類．
/// </summary>
public enum ScoreType
{
	TAP_EGG,
	BREAK_EGG_SOFT,
	BREAK_EGG_HARD,
	BREAK_EGG_STONE
}

/// <summary>
/// ゲーム中の得点を管理する．
/// </summary>
public class ScoreController : MonoBehaviour
{
	/// <summary>
	/// Points of each ScoreType, in its order.
	/// </summary>
	private static readonly int[] POINTS = { 10, 100, 200, 300 };

	private int m_Score;

	// シングルトン用
	private static ScoreController m_Instance = null;

	private void Awake ()
	{
		if (m_Instance != null) {
			return;
		}
		m_Instance = this;
	}

	public static ScoreController Instance {
		get { return m_Instance; }
	}

	public int Score {
		get { return m_Score; }
	}

	/// <summary>
	/// Adds the points of the type; obj is the piece that scored.
	/// </summary>
	public void UpScore (GameObject obj, ScoreType type)
	{
		m_Score += POINTS [(int)type];
	}
}
