/*
 * Prepares the game on launch and then starts the interface. On the first run it grants the
 * starting coins. It then builds SQLite connection strings under persistentDataPath and copies the
 * database files out of streaming assets. It sets the language to the default and finally calls
 * StartInterface on the GameManager object. The connection strings and copies come before
 * StartInterface, so the screens it opens find the files in place.
 */
using UnityEngine;
using Mono.Data.Sqlite;

[RequireComponent(typeof(MyScreensLoader))]
public class MyGameManager : MonoBehaviour {
	
	void Start() {
		
		// When the stored marker is 0, the balance is set to COIN_FIRST_TIME (1000) and the marker
		// to 1, so later launches skip this.
		if(MyPlayerPrefsManager.loadZeroIfFirstTime() == 0)
		{
			MyPlayerPrefsManager.saveCoin(MyGameConstants.COIN_FIRST_TIME);
			MyPlayerPrefsManager.saveZeroIfFirstTime(1);
		}
		
		MyGameConstants.DB_CONNECTION_STRING_FILE_QUESTION = "URI=file:" + Application.persistentDataPath + "/" + MyGameConstants.FILE_QUESTION_NAME;
		MyGameConstants.DB_CONNECTION_STRING_FILE_GAMESTATE = "URI=file:" + Application.persistentDataPath + "/" + MyGameConstants.FILE_GAMESTATE_NAME;
		MyGameConstants.DB_CONNECTION_STRING_FILE_HINT = "URI=file:" + Application.persistentDataPath + "/" + MyGameConstants.FILE_HINT_NAME;
		
		// The question file is overwritten on every launch. The game-state and hint files are
		// copied only when missing, so saved progress and hints are kept.
		CopyFile(MyGameConstants.FILE_QUESTION_NAME);
		CopyFileIfNoFile(MyGameConstants.FILE_GAMESTATE_NAME);
		CopyFileIfNoFile(MyGameConstants.FILE_HINT_NAME);
		
		Localization.language = MyGameConstants.DEFAULT_LANGUAGE;
		MyPlayerPrefsManager.saveLanguage(MyGameConstants.DEFAULT_LANGUAGE);
		Debug.Log("MyGameManager. End SetLanguage. Time:" + Time.realtimeSinceStartup);
		
		//IMPORTANT
		//This method will launch the App. Please, don't call it AWAKE. Call it when you need to.
		Debug.Log("MyGameManager. Start StartInterface. Time:" + Time.realtimeSinceStartup);
		GameObject.Find("GameManager").GetComponent<MyScreensLoader>().StartInterface();
		Debug.Log("MyGameManager. End StartInterface. Time:" + Time.realtimeSinceStartup);
		
		return;
	}
	
	public void CopyFileIfNoFile(string filename)
	{
		string filepath = Application.persistentDataPath + "/" + filename;
		if(System.IO.File.Exists(filepath) == false)
		{
			WWW copyFile = new WWW(Application.streamingAssetsPath + "/" + filename);
			// Loops until the read finishes, so the bytes are complete before the write. Start
			// blocks for the whole copy.
			while( copyFile.isDone == false ) { }
			
			System.IO.File.WriteAllBytes(filepath, copyFile.bytes);
		}
	}
	
	public void CopyFile(string filename)
	{
		string filepath = Application.persistentDataPath + "/" + filename;
		WWW copyFile = new WWW(Application.streamingAssetsPath + "/" + filename);
		while( copyFile.isDone == false ) { }
		
		System.IO.File.WriteAllBytes(filepath, copyFile.bytes);
	}
}
