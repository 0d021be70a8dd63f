using UnityEngine;

public class KonchiAngelArrow : MonoBehaviour
{
		private Vector3 firstPos = new Vector3 ();

		// Use this for initialization
		void Start ()
		{
				firstPos = this.transform.localPosition;

		}
	
		// Update is called once per frame
		void Update ()
		{
				// Moves 1 unit per second in its own x until local x passes 1, then destroys its
				// parent, the wrapper made at launch.
				if (this.transform.localPosition.x <= 1) {
						this.transform.Translate (1 * Time.deltaTime, 0, 0);
				} else {
						Destroy (transform.parent.gameObject);
				}
		}
}
