// Stand-in for the EZGUI plug-in's controls: UIButton (a tap calls the method named by
// methodToInvoke on scriptWithMethodToInvoke), UIScrollList (items put under the list), the list
// item container, SpriteText and SimpleSprite (its size); nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public MonoBehaviour scriptWithMethodToInvoke;
	public string methodToInvoke = "";

	/// <summary>
	/// The player's tap on the button.
	/// </summary>
	public void Tap ()
	{
		if (scriptWithMethodToInvoke != null && methodToInvoke != "") {
			Host.Call (scriptWithMethodToInvoke, methodToInvoke);
		}
	}
}

public class UIScrollList : MonoBehaviour
{
	private readonly List<GameObject> m_Items = new List<GameObject> ();

	public float ScrollPosition { get; set; }

	public int Count {
		get { return m_Items.Count; }
	}

	public void AddItem (GameObject itemGO)
	{
		itemGO.transform.parent = transform;
		m_Items.Add (itemGO);
	}

	public void ClearList (bool destroy)
	{
		if (destroy) {
			m_Items.ForEach (item => Destroy (item));
		}
		m_Items.Clear ();
	}
}

public class UIListItemContainer : MonoBehaviour
{
}

public class SpriteText : MonoBehaviour
{
}

public class SimpleSprite : MonoBehaviour
{
	public float width;
	public float height;
}
