/*
 * Logs two calls with their arguments and takes no other action.
 */
using UnityEngine;

public class ExternalCallHandler : MonoBehaviour
{	
	public static void EnteredInGamePlay(bool isEntered)
	{
		Debug.Log("_EnteredInGamePlay "+isEntered);
	}

	public static void ShowFullScreenAds()
	{
		Debug.Log("_ShowFullScreenAds");
	}
}
