/*
 * Title screen button handlers, each playing a sound and switching scene.
 */
using UnityEngine;

public class TopController : MonoBehaviour
{		
		public string mediaId = "YOUR_MEDIA_ID";
		public int spotId = 1;
		public float rotationTime = 30f; 
		private static bool isInitedAd;

		// Use this for initialization
		void Start ()
		{
		}

		private void GameButtonTap ()
		{
				Managers.Sound.SE ("select");
				SceneManager.StageSelect ();


				// The static flag survives scene loads, so the ad banner is initialised only on
				// the first game tap of the app run.
				if ( !isInitedAd )
				{
						isInitedAd = true;
						AdBannerObserver.Initialize(mediaId, spotId, rotationTime);
				}
		}

		private void CollectionButtonTap ()
		{
				Managers.Sound.SE ("select");
				SceneManager.Collection ();
		}

}
