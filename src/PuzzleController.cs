using UnityEngine;

/// <summary>
/// パズル全体の状態を持つ．
/// </summary>
public class PuzzleController : MonoBehaviour
{
	/// <summary>
	/// Fall speed of a dropping piece, in units a second.
	/// </summary>
	public float DROP_SPEED = 3f;

	private bool m_Pause;

	// シングルトン用
	private static PuzzleController m_Instance = null;

	private void Awake ()
	{
		if (m_Instance != null) {
			return;
		}
		m_Instance = this;
	}

	public static PuzzleController Instance {
		get { return m_Instance; }
	}

	/// <summary>
	/// While true the pieces neither fall nor blink.
	/// </summary>
	public bool Pause {
		get { return m_Pause; }
		set { m_Pause = value; }
	}
}
