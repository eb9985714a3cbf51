/*
 * Drives one button in the level grid for the car in staticVar.player_car. OnEnable styles the
 * button from that car's level_ and star_ keys: 1 is a cleared level shown green with its stars, 2
 * is a playable level shown yellow, and anything else is locked with dim stars. OnClick repeats
 * the playable check and shows an interstitial ad first when one is ready and the active scene's
 * build index is 2 or higher; LoadLevel then switches to the scene for this level.
 */
using UnityEngine;
using System.Collections.Generic;

public class levellabel : MonoBehaviour {

    public UILabel LevelLabel;
    public int Level;
    public GameObject[] stars;
    public GameObject Loading;
    
	void OnEnable () {

        // The key is the car prefab's name plus level_ plus the level number; an unset key reads
        // as 0, the locked state.
        int status = PlayerPrefs.GetInt(staticVar.player_car.name + "level_" + Level);

        LevelLabel.text = Level.ToString();

        Color newcolor = new Color(1, 1, 1);
        
        // Only the current level's own button shows as unlocked when the current level is marked 2.
        if(Level == (staticVar.currentLevel - 2) + 1 && PlayerPrefs.GetInt(staticVar.player_car.name + "level_" + ((staticVar.currentLevel - 2) + 1)) == 2)
        {
            status = 2;
        }

        // In scenes with a build index below 2, level 1 is always drawn yellow, even after it has
        // been cleared.
        if(Level == 1)
        { 
           if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex < 2)
           {
               status = 2;
           }
        }

        if (status == 1)
        {
            //Stars
            int ownstars = PlayerPrefs.GetInt(staticVar.player_car.name + "star_" + Level);

            // A star count outside 1 to 3 leaves the template's star sprites unchanged; dim stars
            // are sized 38 by 38.
            if(ownstars == 1)
            {
                stars[0].GetComponent<UISprite>().spriteName = "starleft";
                stars[1].GetComponent<UISprite>().spriteName = "lowstarcenter";
                stars[2].GetComponent<UISprite>().spriteName = "leftlowstar";
                stars[1].GetComponent<UIWidget>().width = 38;
                stars[1].GetComponent<UIWidget>().height = 38;
                stars[2].GetComponent<UIWidget>().width = 38;
                stars[2].GetComponent<UIWidget>().height = 38;
            }
            else if(ownstars == 2)
            {
                stars[0].GetComponent<UISprite>().spriteName = "starleft";
                stars[1].GetComponent<UISprite>().spriteName = "starcenter";
                stars[2].GetComponent<UISprite>().spriteName = "leftlowstar";
                stars[2].GetComponent<UIWidget>().width = 38;
                stars[2].GetComponent<UIWidget>().height = 38;
            }
            else if(ownstars == 3)
            {
                stars[0].GetComponent<UISprite>().spriteName = "starleft";
                stars[1].GetComponent<UISprite>().spriteName = "starcenter";
                stars[2].GetComponent<UISprite>().spriteName = "starright";
            }


            // Every branch sets the label color to opaque white.
            GetComponent<UISprite>().spriteName = "buttongreen";
            ColorUtility.TryParseHtmlString("#FFFFFFFF", out newcolor);
        }
        else if (status == 2)
        {
            ColorUtility.TryParseHtmlString("#FFFFFFFF", out newcolor);
            GetComponent<UISprite>().spriteName = "buttonyellow";
        }
        else
        {
            stars[0].GetComponent<UISprite>().spriteName = "rightlowstar";
            stars[1].GetComponent<UISprite>().spriteName = "lowstarcenter";
            stars[2].GetComponent<UISprite>().spriteName = "leftlowstar";
            stars[0].GetComponent<UIWidget>().width = 38;
            stars[0].GetComponent<UIWidget>().height = 38;
            stars[1].GetComponent<UIWidget>().width = 38;
            stars[1].GetComponent<UIWidget>().height = 38;
            stars[2].GetComponent<UIWidget>().width = 38;
            stars[2].GetComponent<UIWidget>().height = 38;

            ColorUtility.TryParseHtmlString("#FFFFFFFF", out newcolor);
        }

        LevelLabel.color = newcolor;
    }

    void OnClick()
    {
        int status = PlayerPrefs.GetInt(staticVar.player_car.name + "level_" + Level);

        // currentLevel - 2 + 2 is the level after the one whose scene is loaded, so from scene 4
        // (level 3) the level 4 button counts as playable.
        if((staticVar.currentLevel - 2) + 2 == Level)
        {
            status = 2;
        }

        if(Level == 1)
        {
            // This key uses staticVar.currentLevel directly as the level number; when it is unset
            // or 0, level 1 is playable.
            if(PlayerPrefs.GetInt(staticVar.player_car.name + "level_" + staticVar.currentLevel) == 0)
            {
                status = 2;
            }
        }

        // Clicks on locked levels, with any other status, are ignored.
        if (status == 1 || status == 2)
        {
            if (Heyzap.HZInterstitialAd.IsAvailable())
            {
                // In scenes with a build index below 2, the level loads at once even when an ad is
                // ready.
                if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex < 2)
                {
                    LoadLevel();
                }
                else
                {
                    // Loads the level when the ad is hidden, fails to show or fails to fetch, then
                    // removes the listener and fetches the next ad; the other states do nothing.
                    Heyzap.HZInterstitialAd.AdDisplayListener listener = delegate (string adState, string adTag)
                    {
                        if (adState.Equals("show"))
                        {
                        }
                        if (adState.Equals("hide"))
                        {
                            LoadLevel();

                            Heyzap.HZInterstitialAd.SetDisplayListener(null);
                            Heyzap.HZInterstitialAd.Fetch();
                        }
                        if (adState.Equals("click"))
                        {
                        }
                        if (adState.Equals("failed"))
                        {
                            LoadLevel();

                            Heyzap.HZInterstitialAd.SetDisplayListener(null);
                            Heyzap.HZInterstitialAd.Fetch();
                        }
                        if (adState.Equals("available"))
                        {
                        }
                        if (adState.Equals("fetch_failed"))
                        {
                            LoadLevel();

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
            }
            else
            {
                LoadLevel();
            }
            
        }
    }

    void LoadLevel()
    {
        // Resets the crash count that onPressRepeat uses to space out ads.
        staticVar.crashCount = 0;

        // Hides the active object tagged success, if there is one, before leaving.
        GameObject s = GameObject.FindWithTag("success");
        if (s != null)
        {
            s.SetActive(false);
        }
        string eventName = "LoadLevel";
        var parameters = new Dictionary<string, object>();
        parameters.Add("Level", Level);
        parameters.Add("Car", staticVar.player_car.name);
        parameters.Add("Gold", staticVar.gold);
        UnityEngine.Analytics.Analytics.CustomEvent(eventName, parameters);

        Loading.SetActive(true);
        // Level n lives in scene n + 1, so level 1 loads scene 2; currentLevel keeps that scene
        // index for the other scripts.
        staticVar.currentLevel = 2 + Level - 1;
        Application.LoadLevel(2 + Level - 1);
    }
}
