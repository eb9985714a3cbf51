// Stand-in for the Heyzap ads SDK's interstitials. There is no ad network: an ad is available once
// fetched, showing it tells the listener "show" then "hide" and uses it up, and with none it tells "failed".
// No ad stays on screen, so the back key is never taken. Show is logged.
namespace Heyzap
{
    public static class HZInterstitialAd
    {
        public delegate void AdDisplayListener(string adState, string adTag);

        static AdDisplayListener listener;
        internal static bool fetched;

        public static void SetDisplayListener(AdDisplayListener displayListener) => listener = displayListener;
        public static void Fetch() => fetched = true;
        public static bool IsAvailable() => fetched;

        public static void Show()
        {
            AdDisplayListener shown = listener;
            UnityEngine.Debug.Log("HZInterstitialAd.Show: " + (fetched ? "an ad shows" : "no ad fetched"));
            if (!fetched)
            {
                shown?.Invoke("failed", "");
                return;
            }
            fetched = false;
            shown?.Invoke("show", "");
            shown?.Invoke("hide", "");
        }
    }

    public static class HeyzapAds
    {
        public static bool OnBackPressed() => false;
    }
}
