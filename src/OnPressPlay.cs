/*
 * Logs an analytics event, then shows an interstitial ad if one is available and loads the drive
 * scene when the ad hides or fails; otherwise it loads at once.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Analytics;
using Heyzap;

public class OnPressPlay : MonoBehaviour {
	public GameObject Loading;
	void OnClick(){

		// The "show" state only reveals the loading object; "hide", "failed" and "fetch_failed"
		// each lead to showDrive.
		HZInterstitialAd.AdDisplayListener listener = delegate(string adState, string adTag) {

			if ( adState.Equals("show") ) {
				Loading.SetActive(true);
			}

			if ( adState.Equals("hide") ) {
				showDrive();
				// Clearing the listener and fetching again leaves a new ad requested for the next
				// click.
				HZInterstitialAd.SetDisplayListener(null);
				HZInterstitialAd.Fetch();
			}

			if ( adState.Equals("click") ) {
			}

			if ( adState.Equals("failed") ) {
				showDrive();
				HZInterstitialAd.SetDisplayListener(null);
				HZInterstitialAd.Fetch();
			}

			if ( adState.Equals("available") ) {
			}

			if ( adState.Equals("fetch_failed") ) {
				showDrive();
				HZInterstitialAd.SetDisplayListener(null);
				HZInterstitialAd.Fetch();

			}

			if ( adState.Equals("audio_starting") ) {
			}

			if ( adState.Equals("audio_finished") ) {
			}        
		};

		Analytics.CustomEvent("SelectCar", new Dictionary<string, object>{});

		if(HZInterstitialAd.IsAvailable()){
			HZInterstitialAd.SetDisplayListener( listener );
			HZInterstitialAd.Show();
		}else{
			showDrive();
		}


	}

	void showDrive(){
		Loading.SetActive(true);
		// The level value is stored in shared state before scene index 1 loads.
		staticVar.currentLevel = 2;
		Application.LoadLevel(1);
	}
}
