using UnityEngine;

/// <summary>
/// The buy button of the GetFull screen: asks the store for the full, ad-free game.
/// </summary>
public class purchaseButton : MonoBehaviour {

	void OnMouseDown () {
		GameBillingManagerExample.purchase (GameBillingManagerExample.COMPLETE_ADFREE);
	}
}
