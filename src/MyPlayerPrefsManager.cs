/*
 * Reads and writes three PlayerPrefs keys. Every save is written out at once through Save, and
 * loading a key never saved gives 0, so loadZeroIfFirstTime is 0 until its first save.
 */
using UnityEngine;

public class MyPlayerPrefsManager
{
	public static int loadZeroIfFirstTime()
	{
		return PlayerPrefs.GetInt("ZeroIfFirstTime");
	}
	
	public static void saveZeroIfFirstTime(int value)
	{
		PlayerPrefs.SetInt("ZeroIfFirstTime", value);
		PlayerPrefs.Save();
	}
	
	public static int loadCoin()
	{
		return PlayerPrefs.GetInt("Coin");
	}
	
	public static void saveCoin(int coin)
	{
		PlayerPrefs.SetInt("Coin", coin);
		PlayerPrefs.Save();
	}
	
	public static void saveLanguage(string language)
	{
		PlayerPrefs.SetString("Language", language);
		PlayerPrefs.Save();
	}
}
