/*
 * Toggles music by enabling or disabling the AudioSource on the main camera's first child, and
 * swaps the sprite to match.
 */
using UnityEngine;

public class OnMusicPress : MonoBehaviour {
	

	void OnClick () {

		if(Camera.main.transform.GetChild(0).GetComponent<AudioSource>().enabled){
			Camera.main.transform.GetChild(0).GetComponent<AudioSource>().enabled = false;
			GetComponent<UISprite>().spriteName = "musicmute";
		}else{
			Camera.main.transform.GetChild(0).GetComponent<AudioSource>().enabled = true;
			GetComponent<UISprite>().spriteName = "musicplay";
		}
	}
}
