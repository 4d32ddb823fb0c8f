// Stand-in for the Android native plug-in's billing and ads (AndroidInAppPurchaseManager,
// AndroidAdMobController), not rebuilt: there is no store and no ad network on this machine.
// The store connects and lists products, owns nothing and answers every purchase unpaid; only a
// test's own call (TestOwn, TestSell) makes it own or sell a product. Ads log what they show.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Singletone<T> where T : Component {
	static T _instance;

	// One object for the whole game, kept across scenes.
	public static T instance {
		get {
			if (!_instance) {
				var go = new GameObject(typeof(T).Name);
				UnityEngine.Object.DontDestroyOnLoad(go);
				_instance = go.AddComponent<T>();
			}
			return _instance;
		}
	}
}

public class CEvent {
	public object data;
}

public class GooglePurchaseTemplate {
	public string SKU;
}

public class BillingResult {
	public bool isSuccess;
	public int response;
	public string message;
	public GooglePurchaseTemplate purchase;

	public BillingResult (int response, string message, string sku = null) {
		isSuccess = response == 0;
		this.response = response;
		this.message = message;
		purchase = sku == null ? null : new GooglePurchaseTemplate { SKU = sku };
	}
}

// Events go at once to the listeners of their name; a listener may remove itself while called.
public class EventDispatcher : MonoBehaviour {
	readonly List<KeyValuePair<string, Delegate>> listeners = new List<KeyValuePair<string, Delegate>>();

	public void addEventListener (string eventName, Action<CEvent> handler) { listeners.Add(new KeyValuePair<string, Delegate>(eventName, handler)); }
	public void addEventListener (string eventName, Action handler) { listeners.Add(new KeyValuePair<string, Delegate>(eventName, handler)); }
	public void removeEventListener (string eventName, Action<CEvent> handler) { listeners.Remove(new KeyValuePair<string, Delegate>(eventName, handler)); }

	protected void dispatch (string eventName, object data = null) {
		foreach (var l in listeners.Where(l => l.Key == eventName).ToList()) {
			if (l.Value is Action<CEvent> withEvent) {
				withEvent(new CEvent { data = data });
			} else {
				((Action)l.Value)();
			}
		}
	}
}

public class StoreInventory {
	internal readonly HashSet<string> owned = new HashSet<string>();

	public bool IsProductPurchased (string SKU) { return owned.Contains(SKU); }
}

public class AndroidInAppPurchaseManager : EventDispatcher {
	public readonly StoreInventory inventory = new StoreInventory();
	readonly List<string> products = new List<string>();
	readonly HashSet<string> forSale = new HashSet<string>();

	public void addProduct (string SKU) { products.Add(SKU); }

	public void loadStore (string base64EncodedPublicKey) {
		dispatch("on_billing_setup_finished", new BillingResult(0, "Setup successful"));
	}

	public void retrieveProducDetails () {
		dispatch("on_retrieve_produc_finished", new BillingResult(0, products.Count + " products listed"));
	}

	public void purchase (string SKU) {
		Debug.Log("Store: purchase of " + SKU + " asked");
		if (forSale.Remove(SKU)) {
			inventory.owned.Add(SKU);
			dispatch("on_product_purchased", new BillingResult(0, "Purchased", SKU));
		} else {
			dispatch("on_product_purchased", new BillingResult(1, "Not paid: no store on this machine"));
		}
	}

	public void consume (string SKU) {
		bool owned = inventory.owned.Remove(SKU);
		dispatch("on_product_consumed", owned ? new BillingResult(0, "Consumed", SKU) : new BillingResult(8, "Item not owned"));
	}

	// For tests only: the store owns the product, or accepts its next purchase.
	public void TestOwn (string SKU) { inventory.owned.Add(SKU); }
	public void TestSell (string SKU) { forSale.Add(SKU); }
}

public enum GADBannerSize { BANNER, SMART_BANNER }

public enum GoogleGenger { Unknown, Male, Female }

public class GoogleMobileAdBanner {
	readonly TextAnchor anchor;

	public GoogleMobileAdBanner (TextAnchor anchor) { this.anchor = anchor; }

	public void Refresh () { Debug.Log("Ads: banner refreshed"); }
	public void Show () { Debug.Log("Ads: banner shown at " + anchor); }
	public void Hide () { Debug.Log("Ads: banner hidden"); }
}

public class AndroidAdMobController : EventDispatcher {
	public void Init (string adUnitId) { Debug.Log("Ads: set up"); }
	public void SetInterstisialsUnitID (string adUnitId) { }
	public void SetGender (GoogleGenger gender) { }

	public GoogleMobileAdBanner CreateAdBanner (TextAnchor anchor, GADBannerSize size) {
		return new GoogleMobileAdBanner(anchor);
	}

	public void StartInterstitialAd () { }

	public void LoadInterstitialAd () {
		dispatch("on_interstitial_ad_loaded");
	}

	public void ShowInterstitialAd () {
		Debug.Log("Ads: interstitial shown");
		dispatch("on_interstitial_ad_opened");
	}
}
