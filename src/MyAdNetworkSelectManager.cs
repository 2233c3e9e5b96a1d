/*
 * Sends a banner or an interstitial to the network after the one that failed, in the order InMobi
 * then Flurry, and logs once none is left. Both methods share NextNetwork, so the order lives only
 * in the networks array.
 */
using UnityEngine;

public class MyAdNetworkSelectManager : MonoBehaviour {
	
	public MyInmobiManager InmobiManager;
	public MyFlurryManager FlurryManager;
	public MyBannerSizeEnum BannerSize;
	
	//the networks, in the order they are tried
	private string[] networks = { "inmobi", "flurry" };
	
	public void ShowBanner_TryAnother(string failedNetwork)
	{
		switch(NextNetwork(failedNetwork))
		{
		case "inmobi":
			InmobiManager.ShowBanner(BannerSize);
			break;
		case "flurry":
			FlurryManager.ShowBanner(BannerSize);
			break;
		default:
			Debug.Log("MyAdNetworkSelectManager. No network could show a banner");
			break;
		}
	}
	
	public void ShowInterstitial_TryAnother(string failedNetwork)
	{
		switch(NextNetwork(failedNetwork))
		{
		case "inmobi":
			InmobiManager.ShowInterstitial();
			break;
		case "flurry":
			FlurryManager.ShowInterstitial();
			break;
		default:
			Debug.Log("MyAdNetworkSelectManager. No network could show an interstitial");
			break;
		}
	}
	
	private string NextNetwork(string failedNetwork)
	{
		// An unknown or null name gives IndexOf -1, so index 0 and InMobi; inmobi gives flurry;
		// flurry gives 2, past the end, so null and the log.
		int next = System.Array.IndexOf(networks, failedNetwork) + 1;
		return next < networks.Length ? networks[next] : null;
	}
}
