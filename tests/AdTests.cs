/*
 * Drives the Flurry and InMobi managers that Scene.Load puts on AdNetworkSelectManager through the
 * stub plugins: the tests call the managers, switch the stubs' hasAds or raise plugin events by
 * hand, and compare Logged counts of the stubs' log lines, so the expected texts must match those
 * Debug.Log strings. CategoryTests checks category names with no scene.
 */
using UnityEngine;
using Xunit;

public class AdTests : SceneTest
{
	/// <summary>
	/// Looked up on each use through Find, which only sees active objects.
	/// </summary>
	private MyFlurryManager flurry => GameObject.Find("AdNetworkSelectManager").GetComponent<MyFlurryManager>();
	private MyInmobiManager inmobi => GameObject.Find("AdNetworkSelectManager").GetComponent<MyInmobiManager>();
	
	private int Displayed(string adSpace) => Logged("Flurry displayAd: " + adSpace);
	
	[Fact]
	public void FlurryDisplaysEachFetchedBannerAndInterstitialOnce()
	{
		Assert.Equal(1, Logged("Flurry onStartSession: " + MyGameConstants.FLURRY_APP_API_KEY));
		// With Empty no Flurry banner is displayed, so the count stays 0.
		flurry.ShowBanner(MyBannerSizeEnum.Empty);
		Assert.Equal(0, Displayed(MyGameConstants.FLURRY_ID_BANNER));
		flurry.ShowBanner(MyBannerSizeEnum.Banner_468x60);
		flurry.ShowInterstitial();
		// The received events are raised by hand here; a count of 1 each means each ad is
		// displayed once.
		FlurryAndroidManager.spaceDidReceiveAdEvent(MyGameConstants.FLURRY_ID_BANNER);
		FlurryAndroidManager.spaceDidReceiveAdEvent(MyGameConstants.FLURRY_ID_INTERSTITIAL);
		Assert.Equal(1, Displayed(MyGameConstants.FLURRY_ID_BANNER));
		Assert.Equal(1, Displayed(MyGameConstants.FLURRY_ID_INTERSTITIAL));
		
		flurry.DestroyBanner();
		FlurryAndroidManager.onAdClosedEvent(MyGameConstants.FLURRY_ID_INTERSTITIAL);
		Assert.Equal(1, Logged("Flurry removeAd: " + MyGameConstants.FLURRY_ID_BANNER));
		Assert.Equal(1, Logged("Flurry removeAd: " + MyGameConstants.FLURRY_ID_INTERSTITIAL));
	}
	
	[Fact]
	public void InmobiAsksEachBannerSizeAndShowsALoadedInterstitialOnce()
	{
		// The init log joins its parameters as key=value, so this expects age=17 as the only one.
		Assert.Equal(1, Logged("InMobi init: " + MyGameConstants.INMOBI_ID + " age=17"));
		inmobi.ShowBanner(MyBannerSizeEnum.Banner_320x50);
		inmobi.ShowBanner(MyBannerSizeEnum.Banner_468x60);
		inmobi.ShowBanner(MyBannerSizeEnum.Banner_728x90);
		foreach (string size in new[] { "InMobiAd320_50", "InMobiAd468_60", "InMobiAd728_90" })
			Assert.Equal(1, Logged("InMobi createBanner: InMobiAdPositionBottomCenter " + size));
		inmobi.DestroyBanner();
		Assert.Equal(1, Logged("InMobi destroyBanner"));
		
		inmobi.ShowInterstitial();
		InMobiAndroidManager.onInterstitialLoadedEvent();
		Assert.Equal(1, Logged("InMobi showInterstitial"));
	}
	
	[Fact]
	public void AnAdThatInmobiCannotFillGoesToFlurryAndStopsAfterIt()
	{
		// With InMobi answering NO_FILL, both ads must reach Flurry through NextNetwork's
		// inmobi-to-flurry step.
		InMobiAndroid.hasAds = false;
		inmobi.ShowBanner(MyBannerSizeEnum.Banner_728x90);
		inmobi.ShowInterstitial();
		Assert.Equal(1, Displayed(MyGameConstants.FLURRY_ID_BANNER));
		Assert.Equal(1, Displayed(MyGameConstants.FLURRY_ID_INTERSTITIAL));
		
		// Now Flurry fails too, NextNetwork("flurry") is null, and each method logs once.
		FlurryAndroid.hasAds = false;
		inmobi.ShowBanner(MyBannerSizeEnum.Banner_728x90);
		inmobi.ShowInterstitial();
		Assert.Equal(1, Logged("MyAdNetworkSelectManager. No network could show a banner"));
		Assert.Equal(1, Logged("MyAdNetworkSelectManager. No network could show an interstitial"));
	}
	
	[Fact]
	public void AWatchedVideoGivesCoinsAndAMissingVideoGivesNone()
	{
		flurry.PlayVideo();
		Assert.Equal(1, Displayed(MyGameConstants.FLURRY_ID_VIDEO));
		FlurryAndroidManager.onVideoCompletedEvent(MyGameConstants.FLURRY_ID_VIDEO);
		// The balance is the first-start grant plus one video reward added to the stored coins.
		Assert.Equal(MyGameConstants.COIN_FIRST_TIME + MyGameConstants.COIN_WATCH_VIDEO, MyPlayerPrefsManager.loadCoin());
		Assert.Equal(1, Logged("Flurry removeAd: " + MyGameConstants.FLURRY_ID_VIDEO));
		
		FlurryAndroid.hasAds = false;
		flurry.PlayVideo();
		// A failed video goes to MyVideoAdManager.ShowVideo_TryAnother with flurry, and the coins
		// stay unchanged.
		Assert.Equal(1, Logged("MyVideoAdManager. No video could be had after flurry"));
		Assert.Equal(MyGameConstants.COIN_FIRST_TIME + MyGameConstants.COIN_WATCH_VIDEO, MyPlayerPrefsManager.loadCoin());
	}
}

public class CategoryTests
{
	[Fact]
	public void KnownCategoriesHaveTheirNameOthersNone()
	{
		Assert.Equal("Category2", MyGameConstants.GetCategoryName(2));
		// 7 has no name, so the fallback text comes back.
		Assert.Equal("No category", MyGameConstants.GetCategoryName(7));
	}
}
