/*
 * A page reached through Instance: Awake registers it, otherwise the first active one found is
 * cached. ContinueMission hides it.
 */
using UnityEngine;

public class YouAreDeadPage : MonoBehaviour
{
	public static YouAreDeadPage Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<YouAreDeadPage>();
			}
			return _instance;
		}
	}
	private static YouAreDeadPage _instance;

	void Awake()
	{
		_instance = this;
	}

	public void ContinueMission()
	{
		gameObject.SetActive(false);
	}
}
