/*
 * Runs an AdMob interstitial through the AndroidAdMob client. Start initialises the client,
 * subscribes to the load and open events, and requests an ad unless the "adremoved" pref is 1. The
 * loaded event sets the ready flag, and showad displays an ad only when it is ready and ads are
 * not removed. Opening an ad clears the flag and requests the next one, so each shown ad is
 * followed by a new load.
 */
using UnityEngine;

public class callad : MonoBehaviour {
	
    bool IsInterstisialsAdReady = false;
	string interstitial_id = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";

    public void showad(){
        print("admob showad");
        if(IsInterstisialsAdReady){
            if(PlayerPrefs.GetInt("adremoved",0)!=1)
                ShowInterstitialAd();
		}
		else{
            print("admob ad not ready");
        }
    }
	
	void Start () {
         // Keeps the screen from dimming during play.
         Screen.sleepTimeout = SleepTimeout.NeverSleep;
        AndroidAdMob.Client.Init(interstitial_id);
        AndroidAdMob.Client.SetInterstisialsUnitID(interstitial_id);
        AndroidAdMob.Client.AddKeyword("game");
        // Both handlers are removed again in OnDestroy.
        AndroidAdMob.Client.OnInterstitialLoaded += this.OnInterstisialsLoaded;
        AndroidAdMob.Client.OnInterstitialOpened += this.OnInterstisialsOpen;
		if(PlayerPrefs.GetInt("adremoved",0)!=1)
        LoadInterstitialAd();
	}
	
    private void StartInterstitialAd() {
        AndroidAdMob.Client.StartInterstitialAd();
    }

    private void LoadInterstitialAd() {
        print("admob ad loading");
        AndroidAdMob.Client.LoadInterstitialAd();
    }

    private void ShowInterstitialAd() {
        AndroidAdMob.Client.ShowInterstitialAd();
    }

    private void OnInterstisialsLoaded(){

        IsInterstisialsAdReady = true;
        print("admob ad ready");
	}
    private void OnInterstisialsOpen(){
        
        IsInterstisialsAdReady = false;
        print("admob ad opened");
        LoadInterstitialAd();
    }
    void OnDestroy(){
        // The ad client outlives the scene, so a reloaded scene would otherwise add its handlers
        // on top of these.
        AndroidAdMob.Client.OnInterstitialLoaded -= this.OnInterstisialsLoaded;
        AndroidAdMob.Client.OnInterstitialOpened -= this.OnInterstisialsOpen;
    }
    private void OnInterstisialsClosed(){
        
        IsInterstisialsAdReady = false;
        print("admob OnInterstisialsClosed");
	}
}
