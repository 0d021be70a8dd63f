/*
 * Each method asks the engine to switch to one scene, named by a fixed string.
 */
using UnityEngine;

/// <summary>
/// シーン遷移クラス．
/// </summary>
public class SceneManager
{
	public static void Common ()
	{
		Application.LoadLevel ("Common");
	}

	public static void StageSelect ()
	{
		Application.LoadLevel ("StageSelect");
	}

	public static void Collection ()
	{
		Application.LoadLevel ("Collection");
	}
}
