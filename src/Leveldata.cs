/*
 * Keeps the level reward and the instance that Awake stores as mee.
 */
using UnityEngine;

public class Leveldata : MonoBehaviour
{
	public static Leveldata mee;
	public int Levelrewards = 50;

	void Awake()
	{
		mee = this;
	}
}
