/*
 * Toggles the main camera's AudioListener on click and swaps the button sprite between soundmute
 * and soundplay.
 */
using UnityEngine;

public class OnSoundPress : MonoBehaviour {
	

	void OnClick () {

		if(Camera.main.GetComponent<AudioListener>().enabled){
			Camera.main.GetComponent<AudioListener>().enabled = false;
			GetComponent<UISprite>().spriteName = "soundmute";
		}else{
			Camera.main.GetComponent<AudioListener>().enabled = true;
			GetComponent<UISprite>().spriteName = "soundplay";
		}
	}
}
