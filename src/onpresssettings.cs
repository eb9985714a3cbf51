/*
 * Toggles mainMenu between active and inactive on each click.
 */
using UnityEngine;

public class onpresssettings : MonoBehaviour {

    public GameObject mainMenu;

	void OnClick () {
        if(mainMenu.active)
        {
            mainMenu.SetActive(false);
        }
        else
        {
            mainMenu.SetActive(true);
        }
    }
}
