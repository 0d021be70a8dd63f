/// <summary>
/// 卵の殻の種類．
/// </summary>
public enum EggKind
{
	/// <summary>
	/// LevelData casts the levels file's int straight to this type, so a 2 read there means
	/// KIND_STONE.
	/// </summary>
	KIND_SOFT = 0,
	KIND_HARD = 1,
	KIND_STONE = 2
}

/// <summary>
/// 卵の中身．-1は金タマ，0はコンチ，1..100はボーナス，101..1000はアイテム(100を引いた番号)．
/// </summary>
public enum EggContent
{
	/// <summary>
	/// Only these two values have names; other contents in the documented ranges, such as the 5
	/// used in the example, are plain casts.
	/// </summary>
	CONTENT_GOLDED_BALL = -1,
	CONTENT_KONCHI = 0
}

/// <summary>
/// コンチ1匹のデータ．頭と体の番号は1から始まる．
/// </summary>
public class KonchiData
{
	private int m_HeadId;
	private int m_BodyId;
	private EggKind m_Kind;
	private EggContent m_Content;

	public int HeadId {
		get { return m_HeadId; }
		set { m_HeadId = value; }
	}

	public int BodyId {
		get { return m_BodyId; }
		set { m_BodyId = value; }
	}

	public EggKind Kind {
		get { return m_Kind; }
		set { m_Kind = value; }
	}

	public EggContent Content {
		get { return m_Content; }
		set { m_Content = value; }
	}

	/// <summary>
	/// Copies the values of another data.
	/// </summary>
	public void SetData (KonchiData konchiData)
	{
		// Copies field by field, so later changes to konchiData don't reach this one; a null
		// argument throws.
		m_HeadId = konchiData.HeadId;
		m_BodyId = konchiData.BodyId;
		m_Kind = konchiData.Kind;
		m_Content = konchiData.Content;
	}
}
