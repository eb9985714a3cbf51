/*
 * Retry button that reloads the current level scene, showing an interstitial ad first once two or
 * more crashes have built up since the last ad or level load.
 */
using UnityEngine;

public class onPressRepeat : MonoBehaviour {

	void OnClick () {

        

        // Example: crash, retry with a count of 1 and no ad, crash again, then retry with a count
        // of 2 and an ad; the count then restarts at 0.
        if(staticVar.crashCount >= 2)
        {

            // Cleared before the ad check, so the count restarts even when no ad is ready.
            staticVar.crashCount = 0;
                
                if (Heyzap.HZInterstitialAd.IsAvailable())
                {
                    // The scene reloads when the ad is hidden, fails to show or fails to fetch;
                    // the listener is then removed and the next ad fetched.
                    Heyzap.HZInterstitialAd.AdDisplayListener listener = delegate (string adState, string adTag)
                    {
                        
                        if (adState.Equals("show"))
                        {
                        }
                        if (adState.Equals("hide"))
                        {
                            repeat();

                            Heyzap.HZInterstitialAd.SetDisplayListener(null);
                            Heyzap.HZInterstitialAd.Fetch();
                            
                        }
                        if (adState.Equals("click"))
                        {
                        }
                        if (adState.Equals("failed"))
                        {
                            repeat();

                            Heyzap.HZInterstitialAd.SetDisplayListener(null);
                            Heyzap.HZInterstitialAd.Fetch();
                        }
                        if (adState.Equals("available"))
                        {
                        }
                        if (adState.Equals("fetch_failed"))
                        {
                            repeat();

                            Heyzap.HZInterstitialAd.SetDisplayListener(null);
                            Heyzap.HZInterstitialAd.Fetch();
                        }
                        if (adState.Equals("audio_starting"))
                        {
                        }
                        if (adState.Equals("audio_finished"))
                        {
                        }
                    };
                Heyzap.HZInterstitialAd.SetDisplayListener(listener);
                Heyzap.HZInterstitialAd.Show();
            }
            else
            {
                repeat();
            }
            
        }
        else
        {
            repeat();
        }
    }

    void repeat()
    {
        // staticVar.currentLevel holds the build index of the level scene being played.
        Application.LoadLevel(staticVar.currentLevel);
    }

    
}
