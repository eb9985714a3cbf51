/*
 * Scores a finished level: it sets the share text, plays a random success clip, awards one to
 * three stars from the points left after hit penalties, pays coins on a first clear or on a better
 * star count, and records progress in PlayerPrefs. Coins flow through coineffect, which chains
 * createCoin animations and writes the gold total only after the last one.
 */
using UnityEngine;

public class SuccessLevel : MonoBehaviour {

    public createCoin coinEffect;
    public GameObject[] Stars;
    public startPointAnimation Points;
    public UILabel PointsTop;
    public AudioClip[] SuccessMusic;
    public StartPlaying playingVar;
    public shareLevelCompleteOnFacebook shareButton;
    public GameObject starMainLeft;
    public GameObject starMainCenter;
    public GameObject starMainRight;

    public string appname;

    public void Success()
    {
        // staticVar.currentLevel holds the scene build index, and (index - 2) + 1 turns it into
        // the level number, so scene 2 is level 1.
        shareButton.Text = ("I have completed the level: " + ((staticVar.currentLevel - 2) + 1) + ". Get now " + appname + " and play car parking game");
        GetComponent<AudioSource>().clip = SuccessMusic[Random.Range(0, SuccessMusic.Length)];
        GetComponent<AudioSource>().Play();

        // Read before any star key is written, so it still holds the previous best; 0 means this
        // car has never cleared the level.
        int lastStars = PlayerPrefs.GetInt(staticVar.player_car.name + "star_" + ((staticVar.currentLevel - 2) + 1));
        if(lastStars == 0)
        {
            // Example: a max of 250 gives 2 whole coins of 100 and a remainder of 50.
            int coins = Points.max / 100;
            int coinsmod = Points.max % 100;

            coineffect(coins, coinsmod);
        }
        int pointsWithHits = (playingVar.SuccessPoint - playingVar.hitPoint);
        int reachedStar = 0;
        //Points and Stars
        if(pointsWithHits == Points.max)
        {
            PlayerPrefs.SetInt(staticVar.player_car.name + "star_" + ((staticVar.currentLevel - 2) + 1), 3);
            reachedStar = 3;
            starMainLeft.SetActive(true);
            starMainCenter.SetActive(true);
            starMainRight.SetActive(true);
        }
        else
        {
            // Midpoint between SuccessMin and SuccessPoint, using integer division; for
            // SuccessPoint 100 and SuccessMin 40 it is 70, so 71 or more earns two stars and 70 or
            // less earns one.
            int SuccessMinCenter = ((playingVar.SuccessPoint - playingVar.SuccessMin) / 2);
            SuccessMinCenter += playingVar.SuccessMin;

            if(pointsWithHits > SuccessMinCenter)
            {
                PlayerPrefs.SetInt(staticVar.player_car.name + "star_" + ((staticVar.currentLevel - 2) + 1), 2);
                reachedStar = 2;
                starMainLeft.SetActive(true);
                starMainCenter.SetActive(true);
            }
            else
            {
                PlayerPrefs.SetInt(staticVar.player_car.name + "star_" + ((staticVar.currentLevel - 2) + 1), 1);
                reachedStar = 1;
                starMainLeft.SetActive(true);
            }
        }

        // On a replay, coins are paid again only when the star count improves, to three stars too.
        if(lastStars != 0)
        {
            if(reachedStar > lastStars)
            {
                int coins = Points.max / 100;
                int coinsmod = Points.max % 100;

                coineffect(coins, coinsmod);
            }
        }

        Debug.Log("Complete: " + (staticVar.currentLevel - 2));
        Debug.Log("Next Level: " + ((staticVar.currentLevel - 2) + 1));

        // 1 marks this level as cleared and 2 marks the next one as playable, the two states
        // levellabel draws as green and yellow buttons.
        PlayerPrefs.SetInt(staticVar.player_car.name + "level_" + ((staticVar.currentLevel - 2) + 1), 1);
        PlayerPrefs.SetInt(staticVar.player_car.name + "level_" + ((staticVar.currentLevel - 2) + 2), 2);
        PlayerPrefs.Save();
    }


    private void coineffect(int coins, int coinsmod)
    {
        // Last step of the chain: it starts from the number shown in PointsTop, adds the
        // remainder, subtracts the hit penalty, clamps at zero and stores the result as gold; with
        // no whole coins this step runs at once.
        if(coins <= 0)
        {
            int _current;
            int.TryParse(PointsTop.text, out _current);
            _current += coinsmod;
            _current -= playingVar.hitPoint;
            if(_current < 0)
            {
                _current = 0;
            }

            PointsTop.text = _current.ToString();
            staticVar.gold = _current;
            
            PlayerPrefs.SetInt("gold", _current);
            PlayerPrefs.Save();
        }
        else
        {
            // Each coin animation adds 100 to the label when it ends and then starts the next one,
            // so the coins play one after another.
            coinEffect.SpawnCoin(delegate () {

                int _current;
                int.TryParse(PointsTop.text, out _current);
                _current += 100;
                PointsTop.text = _current.ToString();

                coineffect(coins - 1, coinsmod);
            });
        }
    }
}
