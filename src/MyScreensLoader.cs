using UnityEngine;

public class MyScreensLoader : MonoBehaviour {
	
	//the first is the screen the game opens on, then the screens and dialogs that open over it. Set in the inspector
	public GameObject[] Screens;
	
	public void StartInterface()
	{
		foreach(GameObject screen in Screens)
		{
			screen.SetActive(false);
		}
		Screens[0].SetActive(true);
	}
	
	//hides the last screen that is showing, unless it is the first one
	public void GoBack()
	{
		for(int i = Screens.Length - 1; i > 0; i--)
		{
			if(Screens[i].activeSelf)
			{
				Screens[i].SetActive(false);
				return;
			}
		}
	}
}
