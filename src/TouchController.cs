using UnityEngine;

/// <summary>
/// マウス(タッチ)の状態を押した，ドラッグ，離したの呼び出しに変える基底クラス．
/// </summary>
public class TouchController : MonoBehaviour
{
	/// <summary>
	/// The frame the button goes down calls OnDown, the frames it stays down OnDrag, and the
	/// frame it comes up OnUp.
	/// </summary>
	private void Update ()
	{
		if (Input.GetMouseButtonDown (0)) {
			OnDown ();
		} else if (Input.GetMouseButton (0)) {
			OnDrag ();
		} else if (Input.GetMouseButtonUp (0)) {
			OnUp ();
		}
	}

	public virtual void OnDown ()
	{
	}

	public virtual void OnDrag ()
	{
	}

	public virtual void OnUp ()
	{
	}
}
