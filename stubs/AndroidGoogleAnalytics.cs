// Stand-in for the Android native plugin's Google Analytics client: it logs and keeps each event.
using System.Collections.Generic;
using UnityEngine;

public class AndroidGoogleAnalytics : SA.Common.Pattern.Singleton<AndroidGoogleAnalytics>
{
    /// <summary>Each event sent, as "category/action/label".</summary>
    public static readonly List<string> sent = new List<string>();

    public void SendEvent(string category, string action, string label)
    {
        sent.Add(category + "/" + action + "/" + label);
        Debug.Log("analytics " + category + "/" + action + "/" + label);
    }
}
