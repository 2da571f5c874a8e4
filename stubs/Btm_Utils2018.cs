// Stand-in for the game's Android toast plugin: off Android the toast's text goes to the console.
public static class Btm_Utils2018
{
	public static void jarToast(string message, bool longToast, bool onTop) => UnityEngine.Debug.Log("Toast: " + message);
}
