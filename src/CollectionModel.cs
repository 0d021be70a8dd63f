/*
 * Holds one konchi's collection state as three flags and writes the changed entries to PlayerPrefs
 * as one string each. CollectionData turns stored ints into flags through BaseData and back into a
 * comma-separated line. The model writes only entries whose Changed flag is set, clears that flag,
 * then saves once.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// コレクションデータクラス．1匹のコンチの収集状態を持つ．
/// </summary>
public class CollectionData : BaseData
{
	private int m_Id;
	private bool m_Unlock;
	private bool m_New;
	private bool m_Visible;

	public CollectionData (int id, int unlock, int isNew, int visible, bool changed)
	{
		SetData (id, unlock, isNew, visible);
		this.Changed = changed;
	}

	public void SetData (int id, int unlock, int isNew, int visible)
	{
		this.m_Id = id;
		this.m_Unlock = IntToBool (unlock);
		this.m_New = IntToBool (isNew);
		this.m_Visible = IntToBool (visible);
	}

	public int Id {
		get { return m_Id; }
	}

	/// <summary>
	/// Produces "id,unlock,new,visible", e.g. "5,1,0,1".
	/// </summary>
	public string GetInfo ()
	{
		return m_Id.ToString () + "," + BoolToString (m_Unlock) + "," + BoolToString (m_New) + "," + BoolToString (m_Visible);
	}
}

/// <summary>
/// コレクションモデルクラス．playerprefへのcollectionDataListの書き出しを管理する．
/// </summary>
public class CollectionModel
{
	/// <summary>
	/// Prefs key prefix; collection 5 is stored under "CL5".
	/// </summary>
	private const string COLLECTION = "CL";

	public static void WriteCollectionDataToPlayerPrefs (List<CollectionData> collectionDataList)
	{
		// A null list returns before Save, while an empty list still reaches Save and the log
		// line.
		if (collectionDataList == null) {
			return;
		}

		foreach (CollectionData cData in collectionDataList) {
			if (cData.Changed == false) {
				continue;
			}

			PlayerPrefs.SetString (COLLECTION + cData.Id, cData.GetInfo ());
			// The flag is cleared only after the write, so a second call with no edits writes
			// nothing new.
			cData.Changed = false;
		}
		PlayerPrefs.Save ();
		Debug.Log ("Write Collection PlayerPrefs successfully");
	}
}
