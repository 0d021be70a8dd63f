/*
 * Turns a touch drag into an aim angle and a release into a spawned bomb. A press records the
 * start point, and a drag rotates target around z by the vertical distance moved. Release
 * instantiates bomb under a new empty parent placed at launcher.
 */
using UnityEngine;

public class KonchiAngelTouchController : TouchController
{
		public GameObject target;
		public GameObject targetParent;
		public GameObject launcher;
		public GameObject bomb;
		
		private Vector3 mouseFirstPos;
		private Vector3 mousePos;
		private float firstAngle;
		private float shootAngle;
		
		private float maxAngle = 45f;
		private float bodyRadius = 0.1f;
		private float shootPowerX = 0.01f;
		private float shootPowerY = 0.01f;

		private void Awake ()
		{
				// Baseline z angle; each drag offset is added to this baseline rather than
				// accumulated.
				firstAngle = target.transform.rotation.eulerAngles.z;
				shootAngle = firstAngle;
		}

		public override void OnDown ()
		{
				mousePos = Input.mousePosition;
				mouseFirstPos = mousePos;
		}

		public override void OnDrag ()
		{	
				mousePos = Input.mousePosition;
				// Screen pixels of vertical drag are used directly as degrees, clamped to
				// ±maxAngle. For example, 60 px up gives 45 and 20 px down gives -20.
				float diff = mousePos.y - mouseFirstPos.y;
		
				if (diff >= maxAngle) {
						diff = maxAngle;
				}
				if (diff <= -maxAngle) {
						diff = -maxAngle;
				}

				shootAngle = firstAngle + diff;

				target.transform.rotation = Quaternion.AngleAxis (shootAngle, Vector3.forward);
		}

		public override void OnUp ()
		{
				mousePos = Input.mousePosition;
				mouseFirstPos = mousePos;

				float angle = shootAngle - firstAngle;

				float px = Mathf.Cos (Mathf.PI / 180f * angle) * bodyRadius;
				float py = Mathf.Sin (Mathf.PI / 180f * angle) * bodyRadius;
				Vector3 position = launcher.transform.position;
		
				GameObject parent = new GameObject ();	
		
				// The bomb is created at the empty parent's origin and parented first, so moving
				// and rotating the parent afterwards carries the bomb to the launcher's position
				// and rotation.
				GameObject obj = Instantiate (bomb, parent.transform.position, parent.transform.rotation) as GameObject;
				obj.transform.parent = parent.transform;
				parent.transform.parent = targetParent.transform;
				parent.transform.position = position;
				parent.transform.rotation = launcher.transform.rotation;
		}
}
