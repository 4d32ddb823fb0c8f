/*
 * Connects an Android billing manager singleton for one ad-free product and unlocks it when it is
 * bought or already owned. init registers the product and three event listeners, then loadStore
 * starts setup. A successful setup event requests product details, and a successful details event
 * checks the inventory and sets the inited flag. The setup and details listeners remove
 * themselves, so each handles only one event.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameBillingManagerExample : MonoBehaviour {

	public const string COMPLETE_ADFREE = "complete_adfree";
	
	public const string base64EncodedPublicKey = "YOUR_BASE64_ENCODED_PUBLIC_KEY";

	private static Dictionary<string, int> af;
	/// <summary>
	/// Set to true only after product details load successfully and the inventory check has run.
	/// Any failure leaves it false.
	/// </summary>
	private static bool _isInited = false;

	/// <summary>
	/// Call this once before purchase or consume. It adds the product and listeners before
	/// loadStore, which begins the chain that ends in OnBillingConnected.
	/// </summary>
	public static void init() {
		Singletone<AndroidInAppPurchaseManager>.instance.addProduct (COMPLETE_ADFREE);
	
		Singletone<AndroidInAppPurchaseManager>.instance.addEventListener ("on_product_purchased", OnProductPurchased);	
		Singletone<AndroidInAppPurchaseManager>.instance.addEventListener ("on_product_consumed", OnProductConsumed);
			
		Singletone<AndroidInAppPurchaseManager>.instance.addEventListener ("on_billing_setup_finished", OnBillingConnected);
	
		Singletone<AndroidInAppPurchaseManager>.instance.loadStore(base64EncodedPublicKey);
	}

	public static void purchase(string SKU) {
		Singletone<AndroidInAppPurchaseManager>.instance.purchase (SKU);
	}
	
	public static void consume(string SKU) {
		Singletone<AndroidInAppPurchaseManager>.instance.consume (SKU);
	}

	public static bool isInited {
		get {return _isInited;}
	}

	/// <summary>
	/// Unknown SKUs match no case and do nothing. Exceptions are logged and swallowed.
	/// </summary>
	private static void OnProcessingPurchasedProduct(GooglePurchaseTemplate purchase) {
		try	{
	
			switch(purchase.SKU) {
			case COMPLETE_ADFREE:
				GameDataExample.EnableComplete_Adfree ();
				break;
			}
	
		}catch{
			Debug.Log("Error en OnProcessingPurchasedProduct");
		}

	}
	
	private static void OnProcessingConsumeProduct(GooglePurchaseTemplate purchase) {
			
	}

	//EVENTS
	private static void OnProductPurchased (CEvent e) {

		try 
		{
			// If e.data is not a BillingResult, result is null and the next line throws into the
			// catch.
			BillingResult result = e.data as BillingResult;					
			if(result.isSuccess) {
				OnProcessingPurchasedProduct(result.purchase);
			} else {
			}
			
			// This runs on both success and failure.
			Debug.Log ("Purchased Responce: " + result.response.ToString() + " " + result.message);
		}
		catch{
			Debug.Log("Error en OnProductPurchased");
		}

	}
	
	private static void OnProductConsumed (CEvent e) {
		try{
			BillingResult result = e.data as BillingResult;						
			if(result.isSuccess) {
				OnProcessingConsumeProduct(result.purchase);
			} else {
			}		
				
			Debug.Log ("Cousume Responce: " + result.response.ToString() + " " + result.message);
		}catch{
			Debug.Log("Error en OnProductConsumed");
		}

	}
			

	private static void OnBillingConnected(CEvent e) {
		try {
			BillingResult result = e.data as BillingResult;	
			
			// Unsubscribing first means a repeated setup event cannot request product details a
			// second time.
			Singletone<AndroidInAppPurchaseManager>.instance.removeEventListener("on_billing_setup_finished", OnBillingConnected);	
			
			if(result.isSuccess) {
				
				Singletone<AndroidInAppPurchaseManager>.instance.addEventListener ("on_retrieve_produc_finished", OnRetriveProductsFinised);
				Singletone<AndroidInAppPurchaseManager>.instance.retrieveProducDetails ();
			}
			
			Debug.Log ("Connection Responce: " + result.response.ToString() + " " + result.message);
		}catch{
			Debug.Log("Error en OnBillingconnected");
		}
	}

	private static void OnRetriveProductsFinised(CEvent e) {
		try {
			BillingResult result = e.data as BillingResult;	
			
			// One-shot, like the setup listener.
			Singletone<AndroidInAppPurchaseManager>.instance.removeEventListener("on_retrieve_produc_finished", OnRetriveProductsFinised);	
			
			if(result.isSuccess) {
				// The unlock runs before the flag is set, so when isInited is true any owned
				// ad-free purchase has already been applied.
				UpdateStoreData();
				_isInited = true;
			} else {
			}
		}catch{
			Debug.Log("Error en OnRetrieveProductsFinised");
		}

	}

	private static void UpdateStoreData() {
	

		//Check if COMPLETE_ADFREE is purchased!
		if(Singletone<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased(COMPLETE_ADFREE)) { 
			GameDataExample.EnableComplete_Adfree ();
		}

	}
}
