using UnityEngine;
using Heyzap;

public class QuitGame : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)){
			// Heyzap gets the back key first. Quit only if it doesn't use it.
			if (HeyzapAds.OnBackPressed ()) return;
			Application.Quit();
		}
	}
}
