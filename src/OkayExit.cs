/*
 * On click, shows the loading object and loads scene index 0.
 */
using UnityEngine;

public class OkayExit : MonoBehaviour {
	public GameObject Loading;
	void OnClick(){
		Loading.SetActive(true);
		Application.LoadLevel(0);
	}
}
