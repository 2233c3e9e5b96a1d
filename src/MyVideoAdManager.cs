using UnityEngine;

public class MyVideoAdManager : MonoBehaviour {
	
	public void giveCoinsForPlayingVideo()
	{
		MyPlayerPrefsManager.saveCoin(MyPlayerPrefsManager.loadCoin() + MyGameConstants.COIN_WATCH_VIDEO);
	}
	
	//Flurry is the only network that plays videos, so there is no other to try
	public void ShowVideo_TryAnother(string failedNetwork)
	{
		Debug.Log("MyVideoAdManager. No video could be had after " + failedNetwork);
	}
}
