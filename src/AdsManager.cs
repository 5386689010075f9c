using UnityEngine.Advertisements;

/// <summary>
/// Shows an ad through the engine's ad service when one is ready.
/// </summary>
public static class AdsManager
{
	public static void ShowAds()
	{
		if (Advertisement.IsReady())
		{
			Advertisement.Show();
		}
	}
}
