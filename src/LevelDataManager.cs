using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// レベルデータの管理クラス．
/// </summary>
public class LevelDataManager
{
	/// <summary>
	/// Number of stages.
	/// </summary>
	public const int MAX_LEVEL = 20;
	/// <summary>
	/// Number of konchi in the collection.
	/// </summary>
	public const int MAX_KONCHI = 100;
	private const string LEVELS_FILE = "Data/Levels";

	//シングルトン
	private static LevelDataManager m_Instance = new LevelDataManager ();

	private List<LevelData> m_LevelDataList;
	private int m_CurrentLevel = 0;

	public static LevelDataManager Instance {
		get { return m_Instance; }
	}

	/// <summary>
	/// Reads the levels from the downloaded Levels when bundles are on, else from Resources.
	/// </summary>
	public void Init ()
	{
		TextAsset levels = Global.UseAssetBundle ? AssetBundleController.Instance.Levels : (TextAsset)Resources.Load (LEVELS_FILE);
		m_LevelDataList = LevelModel.ReadLevelDataFromTextObject (levels);
	}

	public LevelData GetCurrentLevelData ()
	{
		return m_LevelDataList [m_CurrentLevel];
	}
}
