/*
 * Connects the InMobi SDK to ad selection. Awake subscribes to its events, and Start initialises
 * it with INMOBI_ID and an age parameter. ShowBanner creates a bottom-centre banner of the
 * matching size, and ShowInterstitial loads an interstitial. Failures hand off to
 * MyAdNetworkSelectManager with "inmobi". disableInterstitial is cleared on each interstitial
 * request and set by the first loaded or failed event, so a request is shown or handed off at most
 * once.
 */
using UnityEngine;
using System.Collections.Generic;

public class MyInmobiManager : MonoBehaviour {
	
	/// <summary>
	/// Must carry a MyAdNetworkSelectManager component, which is looked up on each failure
	/// callback.
	/// </summary>
	public GameObject AdNetworkSelectManager;
	private bool disableInterstitial;
	
	void Awake()
	{
		/*
		Subscribing to Inmobi Events:
		*/
		InMobiAndroidManager.onDismissInterstitialScreenEvent += onDismissInterstitialScreenEvent;
		InMobiAndroidManager.onInterstitialFailedEvent += onInterstitialFailedEvent;
		InMobiAndroidManager.onInterstitialInteractionEvent += onInterstitialInteractionEvent;
		InMobiAndroidManager.onInterstitialLoadedEvent += onInterstitialLoadedEvent;
		InMobiAndroidManager.onLeaveApplicationEvent += onLeaveApplicationEvent;
		InMobiAndroidManager.onShowInterstitialScreenEvent += onShowInterstitialScreenEvent;
		InMobiAndroidManager.onBannerInteractionEvent += onBannerInteractionEvent;
		InMobiAndroidManager.onBannerRequestFailedEvent += onBannerRequestFailedEvent;
		InMobiAndroidManager.onBannerRequestSucceededEvent += onBannerRequestSucceededEvent;
		InMobiAndroidManager.onDismissBannerScreenEvent += onDismissBannerScreenEvent;
		InMobiAndroidManager.onShowBannerScreenEvent += onShowBannerScreenEvent;
		InMobiAndroidManager.onIncentCompletedEvent += onIncentCompletedEvent;
	}
	
	void Start()
	{
		//necessary for In-Mobi-Ads
		InitializeInmobi();
	}
	
	
	/*
	Initialize Inmobi
	*/
	public void InitializeInmobi()
	{
		Dictionary<string, string> param = new Dictionary<string, string>();
		// The age value "17" is sent with every initialisation.
		param.Add("age","17");
		InMobiAndroid.init(MyGameConstants.INMOBI_ID, param);
	}
	
	public void ShowBanner(MyBannerSizeEnum selectedBannerSize)
	{
		// Sizes other than the three listed, Empty included, create no banner.
		switch(selectedBannerSize)
		{
		case MyBannerSizeEnum.Banner_320x50:
			InMobiAndroid.createBanner(InMobiAdPosition.InMobiAdPositionBottomCenter, MyGameConstants.INMOBI_ID, InMobiAdSize.InMobiAd320_50 , 30);
			break;
		case MyBannerSizeEnum.Banner_468x60:
			InMobiAndroid.createBanner(InMobiAdPosition.InMobiAdPositionBottomCenter, MyGameConstants.INMOBI_ID, InMobiAdSize.InMobiAd468_60 , 30);
			break;
		case MyBannerSizeEnum.Banner_728x90:
			InMobiAndroid.createBanner(InMobiAdPosition.InMobiAdPositionBottomCenter, MyGameConstants.INMOBI_ID, InMobiAdSize.InMobiAd728_90 , 30);
			break;
		}
	}
	
	public void ShowInterstitial()
	{
		// Clearing the flag lets the next loaded or failed event act for this request.
		disableInterstitial = false;
		InMobiAndroid.loadInterstitial(MyGameConstants.INMOBI_ID);
	}
	
	public void DestroyBanner()
	{
		InMobiAndroid.destroyBanner();
	}
	
	//delegate event functions
	private void onBannerRequestFailedEvent(IMErrorCode error)
	{
		Debug.Log("My Inmobi onBannerRequestFailedEvent");
		// Banner failures have no flag, so every failure event hands off again.
		AdNetworkSelectManager.GetComponent<MyAdNetworkSelectManager>().ShowBanner_TryAnother("inmobi");
	}
	
	private void onInterstitialFailedEvent(IMErrorCode error)
	{
		Debug.Log("My Inmobi onInterstitialFailedEvent");
		// Example: ShowInterstitial clears the flag, the loaded event shows the ad and sets it,
		// and a later failure event for that request is ignored.
		if(!disableInterstitial)
		{
			AdNetworkSelectManager.GetComponent<MyAdNetworkSelectManager>().ShowInterstitial_TryAnother("inmobi");
			disableInterstitial = true;
		}
	}
	
	private void onInterstitialLoadedEvent()
	{
		if(!disableInterstitial)
		{
			InMobiAndroid.showInterstitial();
			disableInterstitial = true;
		}
	}
	
	/// <summary>
	/// This and the handlers below are subscribed in Awake but take no action.
	/// </summary>
	private void onBannerRequestSucceededEvent()
	{
		
	}
	
	private void onDismissInterstitialScreenEvent()
	{
		
	}
	
	private void onInterstitialInteractionEvent(Dictionary<string, object> data)
	{
		
	}
	
	private void onLeaveApplicationEvent()
	{
		
	}
	
	private void onShowInterstitialScreenEvent()
	{
		
	}
	
	private void onIncentCompletedEvent(Dictionary<string,object> data)
	{
		
	}
	
	private void onBannerInteractionEvent(Dictionary<string,object> data)
	{
		
	}
	
	private void onDismissBannerScreenEvent()
	{
		
	}
	
	private void onShowBannerScreenEvent()
	{
		
	}
}
