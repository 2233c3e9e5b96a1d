/*
 * Fills the promoted-apps screen. Each enable clears the grid and checks reachability, then posts
 * the platform and language to IN_APP_AD_URL. The '|'-separated reply is turned into buttons built
 * from the prefab, and clicking a button opens its URL. Resuming the application restarts the
 * load.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class MyInAppAdManager : MonoBehaviour {
	
	//the template for each app
	public GameObject LblAdOrder_Prefab;
	
	//messages returned
	public GameObject lbl_verifyInternet;
	public GameObject lbl_loading;
	
	//navigation
	public GameObject BackButton; //the GameObject of the BACK button. Set in the inspector
	
	/*
	Subscribing to events
	*/
	void Awake()
	{
		if(BackButton != null)
		{
			UIEventListener.Get(BackButton).onClick = BackButtonOnClick;
		}
	}
	
	void OnEnable(){
		// Clearing first keeps re-enabling from adding a second set of buttons.
		DestroyInAppAdButtons();
		if(IsThereInternetConnection()){
			lbl_verifyInternet.SetActive(false);
			lbl_loading.SetActive(true);
			StartCoroutine(loadAdsNew());
		}
		else{
			lbl_verifyInternet.SetActive(true);
			lbl_loading.SetActive(false);
		}
	}
	void OnApplicationPause(bool pause)
	{
		// On resume, stops any running download and runs the whole enable sequence again.
		if(!pause){
			StopAllCoroutines();
			OnEnable();
		}
	}
	private void DestroyInAppAdButtons()
	{
		GameObject inAppAdGrid = GameObject.Find("/UI Root/Camera/InAppAdScreen/Scrollview/Grid");
		// Removes child 0 on each pass until childCount reaches zero, then repositions the empty
		// grid.
		while (inAppAdGrid.transform.childCount > 0)
        {
			NGUITools.Destroy(inAppAdGrid.transform.GetChild(0).gameObject);
        }
		inAppAdGrid.GetComponent<UIGrid>().Reposition();
	}
	
	void BackButtonOnClick(GameObject receivedObj)
	{
		GameObject.Find ("SoundManager").GetComponent<MySoundManager>().PlaySoundClick();
		GameObject.Find ("GameManager").GetComponent<MyScreensLoader>().GoBack();
	}
	 
	IEnumerator loadAdsNew()
	{
		//create form data and get new ads.
		WWWForm form = new WWWForm();
		/*
		-----------------------
		PLATFORM SYSTEM:
		1-Android
		2-iPhone
		3-Amazon
		4-Windows Phone
		------------------------
		*/
		form.AddField("platform", MyGameConstants.IN_APP_AD_PLATFORM);
		form.AddField("language", Localization.language);
		WWW InAppAdData = new WWW(MyGameConstants.IN_APP_AD_URL, form);
		
		yield return InAppAdData;
		lbl_loading.SetActive(false);
		// On error the loading label is already hidden, so only the connection message remains.
		if(InAppAdData.error != null)
		{
			Debug.Log(InAppAdData.error);
			lbl_verifyInternet.SetActive(true);
		}else{
			//SetAdData Text
			showAd(InAppAdData.text);
		}
	}
	
	void showAd(string adString)
	{
		GameObject inAppAdGrid = GameObject.Find ("/UI Root/Camera/InAppAdScreen/Scrollview/Grid");
		string[] input = adString.Split('|');
		// Four fields per app: name, description, icon, URL. Integer division drops leftovers, so
		// 9 fields give 2 ads and the last field is ignored.
		int numAds = input.Length/4;
		for(int i=0; i<numAds; i++)
		{
			GameObject textAppAd = NGUITools.AddChild (inAppAdGrid, LblAdOrder_Prefab);
	        // Buttons are named 7000, 7001 and so on, while the shown order starts at 1.
	        textAppAd.name = (MyGameConstants.PREFIX_IN_APP_AD_ID + i).ToString();
			MyInAppAdButtonManager appAdButtonInfo = textAppAd.GetComponent<MyInAppAdButtonManager>();
			appAdButtonInfo.appOrder = (i + 1).ToString();
			appAdButtonInfo.appName = input[4*i];
			// "<br>" in the description becomes a line break in the label.
			appAdButtonInfo.appDescription = input[4*i+1].Replace("<br>", "\n");
			appAdButtonInfo.appIcon = input[4*i+2];
			appAdButtonInfo.appURL = input[4*i+3];
			UIEventListener.Get(textAppAd).onClick = AdButtonOnClick;
		}
		inAppAdGrid.GetComponent<UIGrid>().Reposition();
		GameObject scrollview = GameObject.Find("/UI Root/Camera/InAppAdScreen/Scrollview");
		// Moves the scroll bar back to 0 once the new buttons are placed.
		scrollview.GetComponent<UIScrollBar>().value = 0f;
	}
	
	void AdButtonOnClick(GameObject ReceivedGO)
	{
		GameObject.Find ("SoundManager").GetComponent<MySoundManager>().PlaySoundClick();
		Application.OpenURL(ReceivedGO.GetComponent<MyInAppAdButtonManager>().appURL);
	}
	
	/*
	Checks for internet connection
	*/
	bool IsThereInternetConnection(){
		// This only reports whether a network is available. A failing request is still handled by
		// the error branch in loadAdsNew.
		if(Application.internetReachability != NetworkReachability.NotReachable){
			return true;
		}else{
			return false;
		}
	}
}
