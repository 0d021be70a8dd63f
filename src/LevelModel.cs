using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// レベルデータクラス．CSVの1行 "id,goldenBallEggA,goldenBallEggB" に対応する．
/// </summary>
public class LevelData
{
	private int m_Id;
	private EggKind m_GoldenBallEggA;
	private EggKind m_GoldenBallEggB;

	public LevelData (int id, int goldenBallEggA, int goldenBallEggB)
	{
		m_Id = id;
		m_GoldenBallEggA = (EggKind)goldenBallEggA;
		m_GoldenBallEggB = (EggKind)goldenBallEggB;
	}

	public int Id {
		get { return m_Id; }
	}

	/// <summary>
	/// Shell kind of the first golden ball egg of the level.
	/// </summary>
	public EggKind GoldenBallEggA {
		get { return m_GoldenBallEggA; }
	}

	/// <summary>
	/// Shell kind of the second golden ball egg of the level.
	/// </summary>
	public EggKind GoldenBallEggB {
		get { return m_GoldenBallEggB; }
	}
}

/// <summary>
/// レベルモデルクラス．テキストからlevelDataListを読み出す．
/// </summary>
public class LevelModel
{
	public static List<LevelData> ReadLevelDataFromTextObject (TextAsset textAsset)
	{
		List<LevelData> levelDataList = new List<LevelData> ();
		foreach (string line in TextFileUtil.SplitLines (textAsset.text)) {
			string[] strList = line.Split (',');
			levelDataList.Add (new LevelData (int.Parse (strList [0]), int.Parse (strList [1]), int.Parse (strList [2])));
		}
		return levelDataList;
	}
}
