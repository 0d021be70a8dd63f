using UnityEngine;

/// <summary>
/// アニメーション再生ユーティリティ．
/// </summary>
public class AnimeUtil
{
	/// <summary>
	/// Plays the clip on the object's Animation.
	/// </summary>
	public static void Play (GameObject obj, string clip)
	{
		obj.GetComponent<Animation> ().Play (clip);
	}
}
