/*
 * Animates a row of eggs that scrolls right on a fixed timer. Start builds length eggs spaced
 * moveDistance apart and registers a repeating interval that calls MoveEggTick. Each tick adds a
 * new egg at the left end, tweens every egg right by moveDistance and destroys the oldest, so the
 * row keeps length eggs.
 */
using UnityEngine;
using System.Collections; 
using System.Collections.Generic;

public class EggsMoveController : MonoBehaviour
{
		/// <summary>
		/// フィールド変数
		/// </summary> 
		public GameObject prefabEggMove;
		public GameObject EggMoveParent;
		public int length;
		private List<GameObject> EggMoveList;


		public float	moveInterval = 1.0f;
		public float	moveDistance = 0.3f;
		public float	posXStart = -0.1f;
	
		// Use this for initialization
		void Start ()
		{
				InitEggsMove ();

				IntervalManager.Destroy ();
				IntervalAction ia = new IntervalAction ("moveEggInterval", moveInterval, true);
				ia.OnTick += MoveEggTick;
				IntervalManager.AddInterval (ia);
				IntervalManager.Start ("moveEggInterval");
		}

		private void InitEggsMove ()
		{
				EggMoveList = new List<GameObject> ();
				// Built from right to left, so list index 0 is the rightmost, oldest egg. For
				// example, length 3, moveDistance 0.3 and posXStart -0.1 give x positions 0.5, 0.2
				// and -0.1.
				for (int i = length - 1; i >= 0; i--) {
						CreateEgg (i);
				}
		}
	
		// Update is called once per frame
		void Update ()
		{
				// IntervalManager.OnUpdate is pumped from here once per frame.
				IntervalManager.OnUpdate ();
		}

		private void CreateEgg (int i)
		{
				GameObject obj = Instantiate (prefabEggMove, Vector3.zero, Quaternion.identity) as GameObject;
				obj.transform.parent = EggMoveParent.transform;
				obj.transform.localPosition = new Vector3 (i * moveDistance + posXStart, 0, 0);
				EggMoveList.Add (obj);	
		}

		private void DestroyEgg (int i)
		{
				iTween.Stop (EggMoveList [i]);
				Destroy (EggMoveList [i]);
				EggMoveList.RemoveAt (i);
		}

		private void DestroyFirstEgg ()
		{
				DestroyEgg (0);
		}

		public void MoveEggTick ()
		{
				// The new egg is appended at the left start position and then moved with the rest,
				// so after the tick it sits where the second egg began.
				CreateEgg (0);

				foreach (GameObject egg in EggMoveList) {
						GameObject eggImage = egg.transform.Find ("EggMoveBase").gameObject;

						AnimeUtil.Play (eggImage, "EggMoveAnime"); 

						//移動
						Hashtable aubHash = new Hashtable ();
						//シーン名
						aubHash.Add ("name", gameObject.name);
						//トゥイン時間
						aubHash.Add ("time", moveInterval / 1.5f);
						//スタートまでの時間
						aubHash.Add ("delay", 0.05f);
						//ポジション
						Vector3 toPosition = new Vector3 (egg.transform.position.x + moveDistance, egg.transform.position.y, egg.transform.position.z);
						aubHash.Add ("position", toPosition);
						// The tween lasts two thirds of the interval plus a 0.05 s delay, for
						// example 0.67 s for a 1 s interval, so it ends before the next tick
						// starts.
						iTween.MoveTo (egg, aubHash);
				}	

				// Removes index 0, the rightmost egg; DestroyEgg stops its tween first.
				DestroyFirstEgg ();
		}

		public void OnDestroy ()
		{
				IntervalManager.Destroy ();
				if (EggMoveList != null)
						EggMoveList.Clear ();
				EggMoveList = null;
		}
}
