/*
 * Fades the logo sprite in, then out, then opens the common scene, chaining the steps through
 * completion callbacks.
 */
using UnityEngine;

public class LogoController : MonoBehaviour
{
		public SpriteTK2DFade spriteFade;
	
		// Use this for initialization
		void Start ()
		{
				// The callback is set before In starts, so the completion is not missed.
				spriteFade.FadeInCompleteTick = OnFadeInComplete;
				spriteFade.In (0, 1, 0.5f, 0);
		}

		void OnFadeInComplete ()
		{
				spriteFade.FadeOutCompleteTick = OnFadeOutComplete;
				spriteFade.Out (1, 0, 1, 1);
		}

		void OnFadeOutComplete ()
		{
				SceneManager.Common ();
		}
}
