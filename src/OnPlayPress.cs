/*
 * Flips the shared pause flag, updates the button sprite, then broadcasts the matching message to
 * every loaded GameObject.
 */
using UnityEngine;

public class OnPlayPress : MonoBehaviour {
	

	void OnClick () {
		if(staticVar.isPause){
			staticVar.isPause = false;
			GetComponent<UISprite>().spriteName = "play";
		}else{
			staticVar.isPause = true;
			GetComponent<UISprite>().spriteName = "pause";
		}

		GameObject[] objs = FindObjectsOfType(typeof(GameObject)) as GameObject[];

		// The message is picked after the flip, so receivers get the new state.
		string msg = staticVar.isPause ? "OnPauseGame" : "OnResumeGame"; 
		foreach (GameObject go in objs) {
			go.SendMessage(msg, SendMessageOptions.DontRequireReceiver);
		}
	}

}
