// Stand-in for the NGUI widget kit: the widgets keep what the scripts set and draw nothing. NGUI's input
// (OnClick, OnPress, OnDrag) is sent by the host.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public int width = 100;
    public int height = 100;
    public Color color = new Color(1, 1, 1);
}

public class UISprite : UIWidget
{
    public string spriteName;
    public float fillAmount = 1f;
}

public class UILabel : UIWidget
{
    public string text = "";
}
