/*
 * Keeps the player's settings in static fields and copies all of them except isAmazonBuild to and
 * from PlayerPrefs keys. Load falls back to defaults for missing keys.
 */
using UnityEngine;

public static class UserPrefs
{
	public static bool isAmazonBuild;
	public static bool isRatesUS;
	public static int playerID;
	public static int totalCoins;
	public static bool[] playerUnlockArray = { true, false, false };

	public static void Save ()
	{
		PlayerPrefs.SetInt ("isRatesUS", isRatesUS ? 1 : 0);
		PlayerPrefs.SetInt ("playerID", playerID);
		PlayerPrefs.SetInt ("totalCoins", totalCoins);
		for (int i = 0; i < playerUnlockArray.Length; i++)
			PlayerPrefs.SetInt ("playerUnlock" + i, playerUnlockArray [i] ? 1 : 0);
	}

	public static void Load ()
	{
		isRatesUS = PlayerPrefs.GetInt ("isRatesUS", 0) == 1;
		playerID = PlayerPrefs.GetInt ("playerID", 0);
		totalCoins = PlayerPrefs.GetInt ("totalCoins", 0);
		for (int i = 0; i < playerUnlockArray.Length; i++)
			playerUnlockArray [i] = PlayerPrefs.GetInt ("playerUnlock" + i, i == 0 ? 1 : 0) == 1;
	}
}
