// Stand-in for the Google Play billing store: it gives the price text of the products the host
// lists and answers every purchase unpaid. Only a test's own call to AnswerNextPaid makes it answer
// one purchase paid.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class BillingStore
{
    static readonly Dictionary<string, string> prices = new Dictionary<string, string>();
    static bool paidNext;

    /// <summary>Host side: a product on sale and its price text.</summary>
    public static void List(string productID, string price) => prices[productID] = price;

    /// <summary>Host side: as at a fresh start of the app.</summary>
    public static void Reset()
    {
        prices.Clear();
        paidNext = false;
    }

    /// <summary>For tests only: the next purchase is answered paid.</summary>
    public static void AnswerNextPaid() => paidNext = true;

    public static string GetPrice(string productID) => prices.TryGetValue(productID, out var p) ? p : string.Empty;

    public static void Purchase(string productID, Action<bool> done)
    {
        bool paid = paidNext && prices.ContainsKey(productID);
        paidNext = false;
        Debug.Log("store purchase " + productID + (paid ? ": paid" : ": not paid"));
        done(paid);
    }
}
