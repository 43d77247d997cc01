// Stand-in for the MarcTron AdMob plugin, which is not served here: no ad network, an interstitial is a line on the phone's screen.
using System;

namespace MarcTron.Plugin
{
    public class CrossMTAdmob
    {
        public static CrossMTAdmob Current { get; } = new CrossMTAdmob();

        string interstitial;

        public void LoadInterstitial(string adUnit) => interstitial = adUnit;

        public void ShowInterstitial()
        {
            if (interstitial != null)
                Console.WriteLine($"[interstitial {interstitial}]");
        }
    }
}
