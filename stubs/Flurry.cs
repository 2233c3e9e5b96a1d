// Stand-in for the Flurry ads Android plugin: a plain ad service that answers each fetch with an ad,
// or with none when a test sets hasAds to false. Displaying and removing an ad only log.
using System;
using UnityEngine;

public enum FlurryAdPlacement
{
	FlurryAdPlacementFullscreen,
	FlurryAdPlacementBottomBanner
}

public class FlurryAndroidManager
{
	public static Action<string> adAvailableForSpaceEvent, adNotAvailableForSpaceEvent, onAdClosedEvent, onApplicationExitEvent,
		onRenderFailedEvent, spaceDidFailToReceiveAdEvent, spaceDidReceiveAdEvent, onAdClickedEvent, onAdOpenedEvent, onVideoCompletedEvent;
}

public class FlurryAndroid
{
	public static bool hasAds = true;

	public static void onStartSession(string apiKey, bool enableLogging, bool disableAutomaticSessionManagement)
	{
		Debug.Log("Flurry onStartSession: " + apiKey);
	}

	public static void fetchAdsForSpace(string adSpace, FlurryAdPlacement placement)
	{
		Action<string> answer = hasAds ? FlurryAndroidManager.spaceDidReceiveAdEvent : FlurryAndroidManager.spaceDidFailToReceiveAdEvent;
		if (answer != null) answer(adSpace);
	}

	public static void displayAd(string adSpace, FlurryAdPlacement placement, long timeout)
	{
		Debug.Log("Flurry displayAd: " + adSpace);
	}

	public static void removeAd(string adSpace)
	{
		Debug.Log("Flurry removeAd: " + adSpace);
	}
}
