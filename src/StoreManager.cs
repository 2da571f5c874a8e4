/*
 * Keeps weapon unlock key names and adds coins to the saved total, which counts as zero when
 * unset.
 */
using UnityEngine;

public class StoreManager : MonoBehaviour
{
	public static string[] weaponsUnlockSystem = { "pistolUnlocked", "shotgunUnlocked", "rifleUnlocked", "sniperUnlocked" };

	public static void AddCoins(int coins)
	{
		PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + coins);
	}
}
