// Stand-in for the AdMob plug-in, an ad service that is not rebuilt here: it shows no ads and prints
// each thing it is asked to do. loadInterstitial makes one interstitial ready; showInterstitial uses it up.
using System;

namespace admob
{
    public class Admob
    {
        static Admob instance;
        bool interstitialReady;

        public static Admob Instance() => instance ??= new Admob();

        public void initAdmob(string bannerId, string interstitialId) => Console.WriteLine("ad: init " + bannerId + " " + interstitialId);

        public void removeBanner(string name) => Console.WriteLine("ad: banner removed " + name);

        public void loadInterstitial()
        {
            interstitialReady = true;
            Console.WriteLine("ad: interstitial loaded");
        }

        public bool isInterstitialReady() => interstitialReady;

        public void showInterstitial()
        {
            interstitialReady = false;
            Console.WriteLine("ad: interstitial shown");
        }
    }
}
