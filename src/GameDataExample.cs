using UnityEngine;

/// <summary>
/// What the game keeps of its purchases.
/// </summary>
public static class GameDataExample {

	/// <summary>
	/// Marks the game full and ad-free: buttonScene and admobController check this key.
	/// </summary>
	public static void EnableComplete_Adfree () {
		PlayerPrefs.SetInt (GameBillingManagerExample.COMPLETE_ADFREE, 1);
		PlayerPrefs.Save ();
	}
}
