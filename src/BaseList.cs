using UnityEngine;

/// <summary>
/// EZGUIのスクロールリストを使うリストの基底クラス．
/// </summary>
public class BaseList : MonoBehaviour
{
	public UIScrollList list;
	public GameObject listItem;

	/// <summary>
	/// Prepares the list for new items.
	/// </summary>
	public void ListSet ()
	{
		ListFormat ();
	}

	/// <summary>
	/// Destroys and removes every item in the list.
	/// </summary>
	public virtual void ListFormat ()
	{
		list.ClearList (true);
	}
}
