/*
 * Requests ads from Flurry by ad space and shows them when they arrive. ShowBanner,
 * ShowInterstitial and PlayVideo fetch ads for a space, and spaceDidReceiveAdEvent then displays
 * them. When a space is not available or fails, the ad is handed to another network through
 * MyAdNetworkSelectManager, or through VideoAdManager for video. The banner and interstitial flags
 * are cleared on each request and set when the ad is displayed, so the same request is not
 * displayed twice.
 */
using UnityEngine;

public class MyFlurryManager : MonoBehaviour
{
	/// <summary>
	/// Must carry a MyAdNetworkSelectManager component, which is looked up on each banner or
	/// interstitial failure callback.
	/// </summary>
	public GameObject AdNetworkSelectManager;
	public MyVideoAdManager VideoAdManager;
	
	/// <summary>
	/// Set false by ShowBanner and the failure handlers, and true right after displayAd, so
	/// repeated receive events for the banner space display it once per request.
	/// </summary>
	private bool isBannerVisible;
	private bool isInterstitialVisible;
	
	void OnEnable()
	{
		// Handlers are attached here and removed in OnDisable, so Flurry callbacks reach this
		// object only while it is enabled.
		FlurryAndroidManager.adAvailableForSpaceEvent += adAvailableForSpaceEvent;
		FlurryAndroidManager.adNotAvailableForSpaceEvent += adNotAvailableForSpaceEvent;
		FlurryAndroidManager.onAdClosedEvent += onAdClosedEvent;
		FlurryAndroidManager.onApplicationExitEvent += onApplicationExitEvent;
		FlurryAndroidManager.onRenderFailedEvent += onRenderFailedEvent;
		FlurryAndroidManager.spaceDidFailToReceiveAdEvent += spaceDidFailToReceiveAdEvent;
		FlurryAndroidManager.spaceDidReceiveAdEvent += spaceDidReceiveAdEvent;
		FlurryAndroidManager.onAdClickedEvent += onAdClickedEvent;
		FlurryAndroidManager.onAdOpenedEvent += onAdOpenedEvent;
		FlurryAndroidManager.onVideoCompletedEvent += onVideoCompletedEvent;
	}
	
	
	void OnDisable()
	{
		FlurryAndroidManager.adAvailableForSpaceEvent -= adAvailableForSpaceEvent;
		FlurryAndroidManager.adNotAvailableForSpaceEvent -= adNotAvailableForSpaceEvent;
		FlurryAndroidManager.onAdClosedEvent -= onAdClosedEvent;
		FlurryAndroidManager.onApplicationExitEvent -= onApplicationExitEvent;
		FlurryAndroidManager.onRenderFailedEvent -= onRenderFailedEvent;
		FlurryAndroidManager.spaceDidFailToReceiveAdEvent -= spaceDidFailToReceiveAdEvent;
		FlurryAndroidManager.spaceDidReceiveAdEvent -= spaceDidReceiveAdEvent;
		FlurryAndroidManager.onAdClickedEvent -= onAdClickedEvent;
		FlurryAndroidManager.onAdOpenedEvent -= onAdOpenedEvent;
		FlurryAndroidManager.onVideoCompletedEvent -= onVideoCompletedEvent;
	}
	
	void Start()
	{
		// Unity calls OnEnable before Start, so the handlers are already attached when the session
		// starts.
		FlurryAndroid.onStartSession(MyGameConstants.FLURRY_APP_API_KEY, enableLogging: true, disableAutomaticSessionManagement: false);
	}
	
	public void ShowBanner(MyBannerSizeEnum selectedBannerSize)
	{
		// Empty means no banner is wanted. Any other size gives the same bottom banner placement,
		// because the size is not passed on.
		if (selectedBannerSize == MyBannerSizeEnum.Empty)
			return;
		// Clearing the flag before the fetch lets the next receive event for the banner space
		// display the ad.
		isBannerVisible = false;
		FlurryAndroid.fetchAdsForSpace(MyGameConstants.FLURRY_ID_BANNER, FlurryAdPlacement.FlurryAdPlacementBottomBanner);
	}
	
	public void ShowInterstitial()
	{
		isInterstitialVisible = false;
		FlurryAndroid.fetchAdsForSpace(MyGameConstants.FLURRY_ID_INTERSTITIAL, FlurryAdPlacement.FlurryAdPlacementFullscreen);
	}
	
	public void PlayVideo()
	{
		// Video has no flag, so every receive event for the video space calls displayAd.
		FlurryAndroid.fetchAdsForSpace(MyGameConstants.FLURRY_ID_VIDEO, FlurryAdPlacement.FlurryAdPlacementFullscreen);
	}
	
	public void DestroyBanner()
	{
		Debug.Log("My Flurry DestroyBanner");
		// Only the banner space is removed here. The other spaces are removed in their failure,
		// close and completion callbacks.
		FlurryAndroid.removeAd(MyGameConstants.FLURRY_ID_BANNER);
	}
	
	private void adAvailableForSpaceEvent(string adSpace)
	{
        Debug.Log("My Flurry adAvailableForSpaceEvent: " + adSpace);
	}
	
	private void adNotAvailableForSpaceEvent(string adSpace)
	{
		Debug.Log("My Flurry adNotAvailableForSpaceEvent: " + adSpace);
		// The space is matched against the three constants. Any other space is only logged.
		if(adSpace.Equals(MyGameConstants.FLURRY_ID_BANNER))
		{
			// Passes "flurry" to name this network when handing the banner to the selector.
			AdNetworkSelectManager.GetComponent<MyAdNetworkSelectManager>().ShowBanner_TryAnother("flurry");
			isBannerVisible = false;
		}
		else if(adSpace.Equals(MyGameConstants.FLURRY_ID_INTERSTITIAL))
		{
			FlurryAndroid.removeAd(adSpace);
			AdNetworkSelectManager.GetComponent<MyAdNetworkSelectManager>().ShowInterstitial_TryAnother("flurry");
			isInterstitialVisible = false;
		}
		else if(adSpace.Equals(MyGameConstants.FLURRY_ID_VIDEO))
		{
			FlurryAndroid.removeAd(adSpace);
			VideoAdManager.ShowVideo_TryAnother("flurry");
		}
	}
	
	/// <summary>
	/// Takes the same three branches as adNotAvailableForSpaceEvent.
	/// </summary>
	private void spaceDidFailToReceiveAdEvent(string adSpace)
	{
        Debug.Log("My Flurry spaceDidFailToReceiveAdEvent: " + adSpace);
        if(adSpace.Equals(MyGameConstants.FLURRY_ID_BANNER))
		{
			AdNetworkSelectManager.GetComponent<MyAdNetworkSelectManager>().ShowBanner_TryAnother("flurry");
			isBannerVisible = false;
		}
		else if(adSpace.Equals(MyGameConstants.FLURRY_ID_INTERSTITIAL))
		{
			FlurryAndroid.removeAd(adSpace);
			AdNetworkSelectManager.GetComponent<MyAdNetworkSelectManager>().ShowInterstitial_TryAnother("flurry");
			isInterstitialVisible = false;
		}
		else if(adSpace.Equals(MyGameConstants.FLURRY_ID_VIDEO))
		{
			FlurryAndroid.removeAd(adSpace);
			VideoAdManager.ShowVideo_TryAnother("flurry");
		}
	}
	
	private void spaceDidReceiveAdEvent(string adSpace)
	{
        Debug.Log("My Flurry spaceDidReceiveAdEvent: " + adSpace);
		// Example: ShowBanner clears the flag, and the first receive event displays the ad with
		// 1000 and sets the flag. A second receive event before the next ShowBanner is ignored.
		if(adSpace.Equals(MyGameConstants.FLURRY_ID_BANNER))
		{
			if(!isBannerVisible)
			{
				FlurryAndroid.displayAd(adSpace, FlurryAdPlacement.FlurryAdPlacementBottomBanner, 1000);
				isBannerVisible = true;
			}
		}
		else if(adSpace.Equals(MyGameConstants.FLURRY_ID_INTERSTITIAL))
		{
			if(!isInterstitialVisible)
			{
				FlurryAndroid.displayAd(adSpace, FlurryAdPlacement.FlurryAdPlacementFullscreen, 1000);
				isInterstitialVisible = true;
			}
		}
		else if(adSpace.Equals(MyGameConstants.FLURRY_ID_VIDEO))
		{
			FlurryAndroid.displayAd(adSpace, FlurryAdPlacement.FlurryAdPlacementFullscreen, 1000);
		}
	}
	
	private void onVideoCompletedEvent(string adSpace)
	{
		// The video space is removed before VideoAdManager gives the coins for watching.
		FlurryAndroid.removeAd(adSpace);
		Debug.Log("My Flurry onVideoCompletedEvent: " + adSpace);
		VideoAdManager.giveCoinsForPlayingVideo();
	}
	
	private void onAdClosedEvent(string adSpace)
	{
        Debug.Log("My Flurry onAdClosedEvent: " + adSpace);
		// Removes whichever space reported the close, whether it was a banner, interstitial or
		// video.
		FlurryAndroid.removeAd(adSpace);
	}
	
	private void onApplicationExitEvent(string adSpace)
	{
        Debug.Log("My Flurry onApplicationExitEvent: " + adSpace);
	}
	
	private void onRenderFailedEvent(string adSpace)
	{
        Debug.Log("My Flurry onRenderFailedEvent: " + adSpace);
	}
	
	private void onAdClickedEvent(string adSpace)
	{
		Debug.Log("My Flurry onAdClickedEvent: " + adSpace);
	}
	
	private void onAdOpenedEvent(string adSpace)
	{
		Debug.Log("My Flurry onAdOpenedEvent: " + adSpace);
	}
}
