/// <summary>
/// セーブデータの基底クラス．変更フラグと値の変換を持つ．
/// </summary>
public class BaseData
{
	/// <summary>
	/// Marks an entry to be written by the next Write...ToPlayerPrefs.
	/// </summary>
	private bool m_Changed;

	public bool Changed {
		get { return m_Changed; }
		set { m_Changed = value; }
	}

	/// <summary>
	/// 0 is false, any other value true.
	/// </summary>
	protected bool IntToBool (int value)
	{
		return value != 0;
	}

	/// <summary>
	/// Writes a flag as "1" or "0", as the parsers read it back.
	/// </summary>
	protected string BoolToString (bool value)
	{
		return value ? "1" : "0";
	}
}
