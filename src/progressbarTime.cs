using UnityEngine;

/// <summary>
/// Parking progress bar: shows a value from 0 to 1 as the sprite's fill.
/// </summary>
public class progressbarTime : MonoBehaviour {

    public void setValue(float value)
    {
        GetComponent<UISprite>().fillAmount = value;
    }
}
