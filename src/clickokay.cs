/*
 * Hides the completion panel and shows the level list on click.
 */
using UnityEngine;

public class clickokay : MonoBehaviour {

    public GameObject complete;
    public GameObject levels;

    void OnClick()
    {
        complete.SetActive(false);
        levels.SetActive(true);
    }
}
