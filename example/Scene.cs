// The game's scene, built in code as the scene file would hold it, and loaded as Unity loads a scene.
using UnityEngine;

public static class Scene
{
	public static void Load()
	{
		// Removes the roots of an earlier load so Load can run twice, as GameStartTests does; Find
		// sees them because each load ends with all five active, and Destroy drops them from the
		// root list.
		foreach (string root in new[] { "SoundManager", "AdNetworkSelectManager", "UI Root", "LblAdOrder", "GameManager" })
		{
			GameObject loaded = GameObject.Find(root);
			if (loaded != null)
				Object.Destroy(loaded);
		}
		
		GameObject soundManager = Make("SoundManager", null);
		soundManager.AddComponent<AudioSource>();
		soundManager.AddComponent<MySoundManager>().SoundClick = new AudioClip { name = "click" };
		
		GameObject adNetworkSelectManager = Make("AdNetworkSelectManager", null);
		MyAdNetworkSelectManager adNetworks = adNetworkSelectManager.AddComponent<MyAdNetworkSelectManager>();
		adNetworks.FlurryManager = adNetworkSelectManager.AddComponent<MyFlurryManager>();
		adNetworks.InmobiManager = adNetworkSelectManager.AddComponent<MyInmobiManager>();
		adNetworks.BannerSize = MyBannerSizeEnum.Banner_320x50;
		// Both ad managers get the object that holds them, which also holds the video manager.
		adNetworks.FlurryManager.AdNetworkSelectManager = adNetworkSelectManager;
		adNetworks.FlurryManager.VideoAdManager = adNetworkSelectManager.AddComponent<MyVideoAdManager>();
		adNetworks.InmobiManager.AdNetworkSelectManager = adNetworkSelectManager;
		
		GameObject uiRoot = Make("UI Root", null);
		GameObject camera = Make("Camera", uiRoot);
		// Program and the tests reach screens by paths like UI Root/Camera/MainMenuScreen, so
		// these names and this nesting must stay.
		GameObject mainMenuScreen = Make("MainMenuScreen", camera);
		
		GameObject inAppAdScreen = Make("InAppAdScreen", camera);
		// Hidden by its own flag while its root is still hidden, so activating the root later
		// leaves it hidden, and its manager gets no Awake until the screen is opened.
		inAppAdScreen.SetActive(false);
		MyInAppAdManager inAppAds = inAppAdScreen.AddComponent<MyInAppAdManager>();
		GameObject scrollview = Make("Scrollview", inAppAdScreen);
		scrollview.AddComponent<UIScrollBar>();
		Make("Grid", scrollview).AddComponent<UIGrid>();
		inAppAds.lbl_verifyInternet = Label("lbl_verifyInternet", inAppAdScreen, "Please, verify your internet connection").gameObject;
		inAppAds.lbl_loading = Label("lbl_loading", inAppAdScreen, "Loading...").gameObject;
		inAppAds.BackButton = Make("BackButton", inAppAdScreen);
		
		GameObject hintDialogBox = Make("HintDialogBox", camera);
		hintDialogBox.SetActive(false);
		MyHintDialogBoxManager hint = hintDialogBox.AddComponent<MyHintDialogBoxManager>();
		hint.SolveHintIcon = Make("SolveHintIcon", hintDialogBox).AddComponent<UISprite>();
		hint.ShowLetterHintIcon = Make("ShowLetterHintIcon", hintDialogBox).AddComponent<UISprite>();
		hint.RemoveLetterHintIcon = Make("RemoveLetterHintIcon", hintDialogBox).AddComponent<UISprite>();
		hint.UILabelTitle = Label("Title", hintDialogBox, "");
		hint.UILabelMessage = Label("Message", hintDialogBox, "");
		hint.OkButton = Make("OkButton", hintDialogBox);
		hint.CancelButton = Make("CancelButton", hintDialogBox);
		
		//the template of an entry on the in-app ad screen
		GameObject lblAdOrder = Make("LblAdOrder", null);
		lblAdOrder.AddComponent<MyInAppAdButtonManager>();
		Label("Order", lblAdOrder, "");
		Label("Name", lblAdOrder, "");
		Label("Description", lblAdOrder, "");
		Make("Icon", lblAdOrder).AddComponent<UITexture>();
		inAppAds.LblAdOrder_Prefab = lblAdOrder;
		
		GameObject gameManager = Make("GameManager", null);
		gameManager.AddComponent<MyGameManager>();
		// The main menu goes first because MyScreensLoader shows Screens[0] on start and never
		// hides it on GoBack.
		gameManager.AddComponent<MyScreensLoader>().Screens = new[] { mainMenuScreen, inAppAdScreen, hintDialogBox };
		
		// Each SetActive runs Awake, OnEnable and Start for a whole subtree before the next root,
		// so GameManager, last, starts after sound, ads and UI are set.
		foreach (GameObject root in new[] { soundManager, adNetworkSelectManager, uiRoot, lblAdOrder, gameManager })
			root.SetActive(true);
	}
	
	//an object by its path, shown or hidden, where its parent is showing
	public static GameObject At(string path)
	{
		// For UI Root/Camera/HintDialogBox the parent is Find("UI Root/Camera"), and the loop
		// finds the hidden dialog among its children, which Find alone skips; with no slash, or a
		// parent not showing, it falls to Find, which gives null for hidden objects.
		int slash = path.LastIndexOf('/');
		Transform parent = slash < 0 ? null : GameObject.Find(path.Substring(0, slash))?.transform;
		for (int i = 0; parent != null && i < parent.childCount; i++)
			if (parent.GetChild(i).gameObject.name == path.Substring(slash + 1))
				return parent.GetChild(i).gameObject;
		return GameObject.Find(path);
	}
	
	//roots start hidden, so that nothing runs before the whole scene is set
	private static GameObject Make(string name, GameObject parent)
	{
		GameObject go = new GameObject(name);
		if (parent == null)
			go.SetActive(false);
		else
			go.transform.parent = parent.transform;
		return go;
	}
	
	private static UILabel Label(string name, GameObject parent, string text)
	{
		UILabel label = Make(name, parent).AddComponent<UILabel>();
		label.text = text;
		return label;
	}
}
