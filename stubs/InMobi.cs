// Stand-in for the InMobi ads Android plugin: a plain ad service that answers each request with an ad,
// or with none when a test sets hasAds to false. Showing and destroying an ad only log.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public enum IMErrorCode { NO_FILL }

public enum InMobiAdPosition { InMobiAdPositionBottomCenter }

public enum InMobiAdSize { InMobiAd320_50, InMobiAd468_60, InMobiAd728_90 }

public class InMobiAndroidManager
{
	public static Action onDismissInterstitialScreenEvent, onInterstitialLoadedEvent, onLeaveApplicationEvent, onShowInterstitialScreenEvent,
		onBannerRequestSucceededEvent, onDismissBannerScreenEvent, onShowBannerScreenEvent;
	public static Action<IMErrorCode> onInterstitialFailedEvent, onBannerRequestFailedEvent;
	public static Action<Dictionary<string, object>> onInterstitialInteractionEvent, onBannerInteractionEvent, onIncentCompletedEvent;
}

public class InMobiAndroid
{
	public static bool hasAds = true;

	public static void init(string appId, Dictionary<string, string> parameters)
	{
		Debug.Log("InMobi init: " + appId + " " + string.Join(",", parameters.Select(p => p.Key + "=" + p.Value)));
	}

	public static void createBanner(InMobiAdPosition position, string appId, InMobiAdSize size, int refreshInterval)
	{
		Debug.Log("InMobi createBanner: " + position + " " + size);
		Answer(InMobiAndroidManager.onBannerRequestSucceededEvent, InMobiAndroidManager.onBannerRequestFailedEvent);
	}

	public static void destroyBanner()
	{
		Debug.Log("InMobi destroyBanner");
	}

	public static void loadInterstitial(string appId)
	{
		Answer(InMobiAndroidManager.onInterstitialLoadedEvent, InMobiAndroidManager.onInterstitialFailedEvent);
	}

	public static void showInterstitial()
	{
		Debug.Log("InMobi showInterstitial");
	}

	/// <summary>
	/// Answers inside the request call itself, before it returns, whereas the real plugin raises
	/// these events later from its Android side; hasAds false always gives NO_FILL.
	/// </summary>
	private static void Answer(Action succeeded, Action<IMErrorCode> failed)
	{
		if (hasAds) succeeded?.Invoke();
		else failed?.Invoke(IMErrorCode.NO_FILL);
	}
}
