// Plain stand-in for the AdMob ad plugin: a request loads a blank ad at once and raises its event,
// showing an ad prints a line. Nothing goes to a network.
using System;
using UnityEngine;

/// <summary>
/// Keeps the banner's settings and shows blank ads.
/// </summary>
public class AdMobPlugin : MonoBehaviour
{
	public enum AdSize
	{
		BANNER
	}

	public static event Action AdLoaded;
	public static event Action InterstitialLoaded;

	AdSize size;
	bool top;
	string interstitialId;

	public void CreateBanner(string adUnitId, AdSize size, bool isTop, string interstitialId, bool isTesting)
	{
		this.size = size;
		top = isTop;
		this.interstitialId = interstitialId;
	}

	public void RequestAd()
	{
		if (AdLoaded != null)
		{
			AdLoaded();
		}
	}

	public void RequestInterstitial()
	{
		if (InterstitialLoaded != null)
		{
			InterstitialLoaded();
		}
	}

	public void ShowBanner()
	{
		Console.WriteLine("banner ad shown: " + size + (top ? " at the top" : " at the bottom"));
	}

	public void ShowInterstitial()
	{
		Console.WriteLine("interstitial ad shown: " + interstitialId);
	}
}
