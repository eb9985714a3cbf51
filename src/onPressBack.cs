/*
 * The Escape key, which is the Android back button, shows ExitAsk only when
 * HeyzapAds.OnBackPressed returns false.
 */
using UnityEngine;

public class onPressBack : MonoBehaviour {

    public GameObject ExitAsk;

    void Update () {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            if (Heyzap.HeyzapAds.OnBackPressed())
            {

            }
            else
            {
                ExitAsk.SetActive(true);
            }
        }
	}
}
