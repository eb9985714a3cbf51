using UnityEngine;

/// <summary>
/// Scrolls the level grid up and down with a drag, between 0 and PanelHeight.
/// </summary>
public class scrolldirection : MonoBehaviour {

    public float PanelHeight;

    void OnDrag(Vector2 delta)
    {
        Vector3 pos = transform.localPosition;
        pos.y += delta.y;
        if (pos.y < 0)
            pos.y = 0;
        if (pos.y > PanelHeight)
            pos.y = PanelHeight;
        transform.localPosition = pos;
    }
}
