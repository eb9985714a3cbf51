/*
 * Resets currentLevel to 0 and loads scene 0, the first scene in the build.
 */
using UnityEngine;

public class onpresstomainmenu : MonoBehaviour {

    public GameObject mainMenu;

	void OnClick () {
        staticVar.currentLevel = 0;
        Application.LoadLevel(0);
    }

}
