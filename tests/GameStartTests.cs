/*
 * Checks what the first load sets up (coins, three database files, English, only the main menu
 * showing), then loads again to see that coins and the saved game stay while libquest.dll is
 * written anew.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class GameStartTests : SceneTest
{
	[Fact]
	public void FirstStartGivesCoinsAndInstallsTheDatabasesLaterStartsKeepTheGameState()
	{
		string data = Application.persistentDataPath;
		Assert.Equal(MyGameConstants.COIN_FIRST_TIME, MyPlayerPrefsManager.loadCoin());
		foreach (string file in new[] { "libquest.dll", "libgamestate.dll", "libhint.dll" })
			Assert.True(File.Exists(Path.Combine(data, file)), file);
		// The hint database's connection string points at its copy in persistentDataPath.
		Assert.Equal("URI=file:" + data + "/libhint.dll", MyGameConstants.DB_CONNECTION_STRING_FILE_HINT);
		Assert.Equal("English", Localization.language);
		Assert.Equal("English", PlayerPrefs.GetString("Language"));
		Assert.NotNull(GameObject.Find("UI Root/Camera/MainMenuScreen"));
		Assert.Null(GameObject.Find("UI Root/Camera/InAppAdScreen"));
		Assert.Null(GameObject.Find("UI Root/Camera/HintDialogBox"));
		
		MyPlayerPrefsManager.saveCoin(400);
		File.WriteAllText(Path.Combine(data, "libquest.dll"), "old questions");
		File.WriteAllText(Path.Combine(data, "libgamestate.dll"), "saved game");
		// A second start, after changing coins and two of the files.
		Scene.Load();
		Assert.Equal(400, MyPlayerPrefsManager.loadCoin());
		Assert.Equal("", File.ReadAllText(Path.Combine(data, "libquest.dll")));
		Assert.Equal("saved game", File.ReadAllText(Path.Combine(data, "libgamestate.dll")));
	}
}
