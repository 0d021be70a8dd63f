// Stand-in for the ad banner SDK: there is no ad network here, so Initialize only keeps what it
// was given.
using UnityEngine;

public class AdBannerObserver : MonoBehaviour
{
	public static string MediaId { get; private set; }
	public static int SpotId { get; private set; }
	public static float RotationTime { get; private set; }

	public static void Initialize (string mediaId, int spotId, float rotationTime)
	{
		MediaId = mediaId;
		SpotId = spotId;
		RotationTime = rotationTime;
	}
}
