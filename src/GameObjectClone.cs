using UnityEngine;

/// <summary>
/// プレハブのコピーを自分の下に作る．
/// </summary>
public class GameObjectClone : MonoBehaviour
{
	public GameObject prefab;

	/// <summary>
	/// Puts a copy of the prefab under this object, at its position and rotation.
	/// </summary>
	public GameObject Add ()
	{
		GameObject obj = (GameObject)Instantiate (prefab, transform.position, transform.rotation);
		obj.transform.parent = transform;
		return obj;
	}
}
