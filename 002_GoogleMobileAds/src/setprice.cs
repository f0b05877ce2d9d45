/*
 * Copies a price string stored in PlayerPrefs under the key held in kind into a UI Text. Start
 * runs three coroutines, which try after delay, twice delay and four times delay seconds (0.5, 1
 * and 2 s by default), so a value saved later by other code can still be picked up.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class setprice : MonoBehaviour {
		public string kind;
		public Text PriceText;
		public float delay=0.5f;
	// Use this for initialization
	void Start () {
		StartCoroutine (updateinfo (delay));
		StartCoroutine (updateinfo (delay * 2f));
		StartCoroutine (updateinfo (delay * 4f));
	}
	IEnumerator updateinfo(float delay){
		yield return new WaitForSeconds (delay);
		// An empty or missing value leaves the Text as it is.
		if (PlayerPrefs.GetString (kind, string.Empty) != string.Empty) {
						PriceText.text = string.Empty + PlayerPrefs.GetString (kind, string.Empty);
				}}
}
