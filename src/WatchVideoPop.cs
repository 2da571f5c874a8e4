/*
 * A popup reached through Instance: Awake registers it, otherwise the first active one found is
 * cached. CloseMe hides it.
 */
using UnityEngine;

public class WatchVideoPop : MonoBehaviour
{
	public static WatchVideoPop Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<WatchVideoPop>();
			}
			return _instance;
		}
	}
	private static WatchVideoPop _instance;

	void Awake()
	{
		_instance = this;
	}

	public void CloseMe()
	{
		gameObject.SetActive(false);
	}
}
