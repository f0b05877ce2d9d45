using UnityEngine;

/// <summary>
/// The store front that attack and armoury find by the name "myinapp". At Start it saves each
/// product's price text under the product's id, where setprice reads it.
/// </summary>
public class myinapp : MonoBehaviour {
	public string[] products;
	public string coins;
	public int coinsxp;

	void Start () {
		foreach (string id in products) {
			PlayerPrefs.SetString (id, BillingStore.GetPrice (id));
		}
	}

	public void buycoins () {
		BillingStore.Purchase (coins, purchased);
	}

	// An unpaid answer changes nothing; a paid one adds the pack's xp to the saved total.
	void purchased (bool paid) {
		if (paid) {
			PlayerPrefs.SetInt ("xp", PlayerPrefs.GetInt ("xp", 0) + coinsxp);
		}
	}
}
