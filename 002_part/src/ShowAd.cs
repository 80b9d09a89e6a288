/*
 * Uses the required AdMobPlugin component to create a banner at Start and request a banner and an
 * interstitial, then shows each one when the plugin's static load event for it fires.
 */
using UnityEngine;

[RequireComponent (typeof(AdMobPlugin))]
public class ShowAd : MonoBehaviour 
{
	private const string AD_UNIT_ID = "";
	private const string INTERSTITIAL_ID = "YOUR_INTERSTITIAL_AD_UNIT_ID";
	private AdMobPlugin admob;
	
	void Start () 
	{
		admob = GetComponent<AdMobPlugin>();
		admob.CreateBanner(string.Empty, AdMobPlugin.AdSize.BANNER, true, INTERSTITIAL_ID, false);
		admob.RequestAd ();
		admob.RequestInterstitial ();	
	}
	void OnEnable() 
	{
		// Subscribing in OnEnable and removing in OnDisable keeps the static events from calling
		// this instance while it is disabled.
		AdMobPlugin.AdLoaded += HandleAdLoaded;
		AdMobPlugin.InterstitialLoaded += HandleInterstitialLoaded;
	}
	void OnDisable() 
	{
		AdMobPlugin.AdLoaded -= HandleAdLoaded;	
		AdMobPlugin.InterstitialLoaded -= HandleInterstitialLoaded;
	}
	void HandleAdLoaded ()
	{
		admob.ShowBanner();
	}
	void HandleInterstitialLoaded ()
	{
		admob.ShowInterstitial ();
	}
}
