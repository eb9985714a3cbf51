/*
 * Posts a Facebook feed share built from the inspector title, text, link and image, and adds 2
 * gold to the saved total when the result succeeds.
 */
using UnityEngine;

using System;
using System.Collections.Generic;
using UnityEngine.Analytics;
using Facebook.Unity;


public class OnPressShare : MonoBehaviour {

	public string Title;
	public string Text;
	public string FB_link;
	public string FB_image;
	
	void OnClick(){
		FB.FeedShare(
			string.Empty,
			new Uri(FB_link),
			Title,
			string.Empty,
			Text,
			new Uri(FB_image),
			string.Empty,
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

			// A missing gold key reads as 0, so a first share saves 2, and Save writes it at once.
			int gold = PlayerPrefs.GetInt("gold");
			gold += 2;
			PlayerPrefs.SetInt("gold", gold);
			PlayerPrefs.Save();

			Analytics.CustomEvent("GameShareOnFB", new Dictionary<string, object>
			{});

		}
	}

}
