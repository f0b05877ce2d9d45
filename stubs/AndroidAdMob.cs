// Stand-in for the Android AdMob interstitial plugin: a load always fills, and a shown ad is logged.
using System;
using UnityEngine;

public static class AndroidAdMob
{
    public static class Client
    {
        public static event Action OnInterstitialLoaded;
        public static event Action OnInterstitialOpened;
        static string unitID;
        static bool loaded;

        /// <summary>Host side: as at a fresh start of the app.</summary>
        public static void Reset()
        {
            OnInterstitialLoaded = null;
            OnInterstitialOpened = null;
            loaded = false;
        }

        public static void Init(string adUnitID) => Debug.Log("AdMob init " + adUnitID);
        public static void SetInterstisialsUnitID(string adUnitID) => unitID = adUnitID;
        public static void AddKeyword(string keyword) => Debug.Log("AdMob keyword " + keyword);

        public static void LoadInterstitialAd()
        {
            loaded = true;
            OnInterstitialLoaded?.Invoke();
        }

        public static void ShowInterstitialAd()
        {
            if (!loaded) return;
            loaded = false;
            Debug.Log("AdMob interstitial shown " + unitID);
            OnInterstitialOpened?.Invoke();
        }

        public static void StartInterstitialAd()
        {
            LoadInterstitialAd();
            ShowInterstitialAd();
        }
    }
}
