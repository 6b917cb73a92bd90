/*
 * Wraps two calls: showing the full-screen ad and quitting the application.
 */
using UnityEngine;

public class cls_public {

	public static void ShowAdmodFull () {
		FullScreenAd.Show();
	}

	public static void ExitGame () {
		Application.Quit();
	}
}
