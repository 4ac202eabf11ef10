/*
 * While Home is held, each frame asks Unity's current Android activity to move its task to the
 * background.
 */
using UnityEngine;

public class HomeButton : MonoBehaviour {

	// Update is called once per frame
	void Update () {
	
		if (Input.GetKey(KeyCode.Home))
		{
			AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");	
			
			currentActivity.Call<bool> ("moveTaskToBack", true);
		}
	
	}
}
