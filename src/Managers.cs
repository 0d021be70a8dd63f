using UnityEngine;

/// <summary>
/// シーンをまたいで使うマネージャーの入り口．
/// </summary>
public class Managers
{
	private static SoundManager m_Sound;

	/// <summary>
	/// Made on first use and kept across scene loads.
	/// </summary>
	public static SoundManager Sound {
		get {
			if (m_Sound == null) {
				GameObject obj = new GameObject ("SoundManager");
				Object.DontDestroyOnLoad (obj);
				m_Sound = obj.AddComponent<SoundManager> ();
			}
			return m_Sound;
		}
	}
}

/// <summary>
/// 効果音を鳴らすクラス．
/// </summary>
public class SoundManager : MonoBehaviour
{
	/// <summary>
	/// Effects are read from Resources; "select" is Resources/Sounds/SE/select.
	/// </summary>
	private const string SE_PATH = "Sounds/SE/";

	private AudioSource m_Source;

	private void Awake ()
	{
		m_Source = gameObject.AddComponent<AudioSource> ();
	}

	public void SE (string name)
	{
		m_Source.clip = (AudioClip)Resources.Load (SE_PATH + name);
		m_Source.Play ();
	}
}
