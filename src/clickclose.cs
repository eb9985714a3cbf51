/*
 * Reactivates the objects onpressdrive hid and deactivates this button's parent.
 */
using UnityEngine;

public class clickclose : MonoBehaviour {

    public onpressdrive drivebutton;

    void OnClick()
    {
        foreach(GameObject obj in drivebutton.HideObject)
        {
            obj.SetActive(true);
        }
        transform.parent.gameObject.SetActive(false);
    }
}
