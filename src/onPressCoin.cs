/*
 * Opens an Android offer wall through the Java class named in wallClass and credits the coins
 * reported back as text.
 */
using UnityEngine;

public class onPressCoin : MonoBehaviour {

    public string wallClass;
    public UILabel goldLabel;
    
	void OnClick () {

        // The current Unity activity is passed to openWall.
        AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

        AndroidJavaClass jc = new AndroidJavaClass(wallClass);
        jc.CallStatic("openWall", currentActivity);
    }

    void sendEventStatus(string eventString)
    {
        // A message such as coin_25 adds 25 to gold, saves it under gold and updates goldLabel;
        // text that does not parse adds 0.
        string[] splitString = eventString.Split('_');

        if (splitString != null)
        {
            if (splitString.Length > 0)
            {
                if (splitString[0] == "coin")
                {
                    int coin;
                    int.TryParse(splitString[1], out coin);

                    staticVar.gold += coin;

                    PlayerPrefs.SetInt("gold", staticVar.gold);
                    goldLabel.text = staticVar.gold.ToString();

                }
            }
        }
        
    }
}
