/*
 * Sends a Facebook mobile app invite with the inspector link and image; a result with no error and
 * no cancel adds 5 gold.
 */
using UnityEngine;
using System;
using UnityEngine.Analytics;
using Facebook.Unity;

public class OnTellFriends : MonoBehaviour {
	public string FB_link;
	public string FB_image;

	void OnClick () {
		FB.Mobile.AppInvite(
			new Uri(FB_link),
			new Uri(FB_image),
			HandleResult
			);
	}

	protected void HandleResult(IResult result)
	{
		if (result == null)
		{
			return;
		}


		// Some platforms return the empty string instead of null.
		if (!string.IsNullOrEmpty(result.Error)){
		}
		else if (result.Cancelled){
		}
		else{

			// An absent gold key reads as 0, so the first invite saves 5.
			int gold = PlayerPrefs.GetInt("gold");
			gold += 5;
			PlayerPrefs.SetInt("gold", gold);
			PlayerPrefs.Save();

			Analytics.CustomEvent("GameTellFriends", null);

		}
	}

}
