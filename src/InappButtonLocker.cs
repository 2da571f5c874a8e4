/*
 * Disables a button once its product is bought. lockMyButton saves a per-product flag, then reruns
 * Start on each active locker.
 */
using UnityEngine;
using UnityEngine.UI;

public class InappButtonLocker : MonoBehaviour
{
	public string productId;
	public Button button;

	void Start()
	{
		if (PlayerPrefs.GetInt("locked" + productId) == 1)
			button.interactable = false;
	}

	public static void lockMyButton(string productId)
	{
		PlayerPrefs.SetInt("locked" + productId, 1);
		foreach (InappButtonLocker locker in FindObjectsOfType<InappButtonLocker>())
			locker.Start();
	}
}
