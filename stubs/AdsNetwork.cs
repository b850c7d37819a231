// Stand-in for the ad service: shows no ad, and reports which network was asked on standard
// output. It also declares the ads SDK namespace that LevelManager imports.
using System;

namespace UnityEngine.Advertisements
{
}

public static class AdsNetwork
{
    public static void ShowNonIncentiveAd(string network, params bool[] options)
    {
        Console.WriteLine("ad " + network);
    }
}
