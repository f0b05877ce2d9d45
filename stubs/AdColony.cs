// Stand-in for the AdColony rewarded-video ads SDK. A configured zone always has a video; it plays
// at once and pays the reward that the host sets for the zone, as the ad network's dashboard would.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class AdColony
{
    public static Action<bool> OnVideoFinished;
    public static Action<bool, string, int> OnV4VCResult;
    static readonly HashSet<string> zones = new HashSet<string>();
    static readonly Dictionary<string, (string name, int amount)> rewards = new Dictionary<string, (string, int)>();

    /// <summary>Host side: the reward a zone pays.</summary>
    public static void SetReward(string zoneID, string name, int amount) => rewards[zoneID] = (name, amount);

    /// <summary>Host side: as at a fresh start of the app.</summary>
    public static void Reset()
    {
        zones.Clear();
        rewards.Clear();
        OnVideoFinished = null;
        OnV4VCResult = null;
    }

    public static void Configure(string appVersion, string appID, params string[] zoneIDs)
    {
        zones.UnionWith(zoneIDs);
        Debug.Log("AdColony configured " + appID);
    }

    public static bool IsV4VCAvailable(string zoneID) => zones.Contains(zoneID);

    public static void OfferV4VC(bool postPopup, string zoneID)
    {
        Debug.Log("AdColony offer popup " + zoneID);
        ShowV4VC(postPopup, zoneID);
    }

    public static void ShowV4VC(bool postPopup, string zoneID)
    {
        if (!IsV4VCAvailable(zoneID)) return;
        rewards.TryGetValue(zoneID, out var reward);
        Debug.Log("AdColony video " + zoneID);
        OnVideoFinished?.Invoke(true);
        OnV4VCResult?.Invoke(true, reward.name, reward.amount);
    }
}
