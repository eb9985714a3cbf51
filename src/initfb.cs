/*
 * Initializes the Facebook SDK with FB.Init when the scene starts.
 */
using UnityEngine;
using Facebook.Unity;

public class initfb : MonoBehaviour {
	
	void Start () {

        FB.Init();

    }
}
