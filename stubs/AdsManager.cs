// Stand-in for the ad plug-in: no ads are shown here; each request is recorded and printed.
using System;
using System.Collections.Generic;

public static class AdsManager
{
    public static readonly List<string> requests = new List<string>();

    public static void ShowBanner() { Request("banner"); }
    public static void ShowAdmobInterstitial() { Request("interstitial"); }

    static void Request(string ad)
    {
        requests.Add(ad);
        Console.WriteLine("[ads] " + ad + " requested");
    }
}
