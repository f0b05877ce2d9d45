/*
 * Opens the Android share sheet with a plain-text message, and on the reward path grants a
 * one-time 250 xp bonus stored in PlayerPrefs. The "shared" key links the calls: Start and every
 * rewarded share hide the free object once it is 1.
 */
using UnityEngine;
using UnityEngine.UI;
using SA.Common.Pattern;

public class GeneralSharing : MonoBehaviour {
	public Text killsgame;
	public GameObject free;


	void Start () {
		// A missing key reads as 0, so the free object stays visible until a rewarded share.
		if (PlayerPrefs.GetInt("shared") == 1) {
			hidehim ();
		}
	}

	private void ScreenshotSaved(){
				
	}

	private void ShareAndroidText() {

		
		
		AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
		// ACTION_SEND with type text/plain lets Android offer apps that accept plain text,
		// launched from Unity's current activity.
		intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
		intentObject.Call<AndroidJavaObject>("setType", "text/plain");
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), "Hey ");
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TITLE"), "hi ");
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), " Checkout this Superhero game. Install at https://play.google.com/store/apps/details?id=com.example.superhero.game");
		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
		currentActivity.Call("startActivity", intentObject);
		
	}
	private void ShareAndroidTextnew() {
	}




	public void OnShareSimpleText() {
		
		ShareAndroidText();
		

	}

	public void OnShareSimpleTexthome(){
		ShareAndroidText();
		Singleton<AndroidGoogleAnalytics>.instance.SendEvent("CShare","Home","share");

	}

	public void OnShareSimpleTextwithreward(){
		// The bonus is granted before the share sheet opens, so the user need not finish sharing.
		givesharebonus ();
		Singleton<AndroidGoogleAnalytics>.instance.SendEvent("CShare","levelscreen","with_reward");
		ShareAndroidText();
	}

	public void OnShareSimpleTextwithrewardnew(){
		
		ShareAndroidTextnew();
	}

	void givesharebonus(){
		// Only the first rewarded share adds xp, e.g. 1000 becomes 1250 and the label shows 1250.
		if (PlayerPrefs.GetInt ("shared") == 0) {
			PlayerPrefs.SetInt ("xp", PlayerPrefs.GetInt("xp") + 250);
			PlayerPrefs.SetInt ("shared",1);
			killsgame.text = "" + PlayerPrefs.GetInt ("xp");

		}
		PlayerPrefs.SetInt ("shared", 1);
		hidehim ();
	}

	void hidehim(){
		print ("hiding");
		try {
			if(free!=null){
				free.SetActive(false);
			}
			
		} catch {
			print ("caught");
		}
	}
}
