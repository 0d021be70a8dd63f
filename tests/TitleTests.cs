/*
 * Tests for the logo and title scenes, advanced in 0.05-second frames. They check fade alpha,
 * which level was asked for, the sound played and the banner settings.
 */
using UnityEngine;
using Xunit;

public class TitleTests
{
	public TitleTests ()
	{
		Host.Reset ();
	}

	private static void Run (float seconds)
	{
		// Steps of 0.05 with a 0.001 margin keep float build-up from adding an extra frame; for
		// example, 0.25 s runs exactly five frames.
		for (float t = 0; t < seconds - 0.001f; t += 0.05f) {
			Host.Frame (0.05f);
		}
	}

	[Fact]
	public void LogoFadesInAndOutThenAsksForCommon ()
	{
		tk2dSprite logo = Scenes.Logo ();
		Run (0.25f);
		Assert.Equal (0.5f, logo.color.a, 3);
		Run (2.05f);
		// After 2.3 s the logo has faded back to about 0.2 without loading anything; 0.3 s later
		// "Common" is requested.
		Assert.Equal (0.2f, logo.color.a, 1);
		Assert.Null (Application.loadedLevelName);
		Run (0.3f);
		Assert.Equal ("Common", Application.loadedLevelName);
	}

	[Fact]
	public void TitleButtonsPlaySelectAndLoadTheirScenes ()
	{
		Scenes.Title () [1].Tap ();
		AudioSource sound = Managers.Sound.GetComponent<AudioSource> ();
		Assert.Equal ("select", sound.clip.name);
		Assert.True (sound.isPlaying);
		Assert.Equal ("Collection", Application.loadedLevelName);
		Assert.Null (AdBannerObserver.MediaId);

		Scenes.Title () [0].Tap ();
		Assert.Equal ("StageSelect", Application.loadedLevelName);
		Assert.Equal ("YOUR_MEDIA_ID", AdBannerObserver.MediaId);
		Assert.Equal (30f, AdBannerObserver.RotationTime);

		// Changing mediaId after the first start tap leaves the banner id as it was.
		UIButton game = Scenes.Title () [0];
		((TopController)game.scriptWithMethodToInvoke).mediaId = "other";
		game.Tap ();
		Assert.Equal ("YOUR_MEDIA_ID", AdBannerObserver.MediaId);
	}
}
