using UnityEngine;

/// <summary>
/// Wipes all saved progress, including gold, stars and unlocks, every time this scene starts.
/// </summary>
public class devstartgame : MonoBehaviour {

	// Use this for initialization
	void Start () {
        PlayerPrefs.DeleteAll();
	}
}
