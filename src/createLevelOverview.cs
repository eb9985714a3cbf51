/*
 * Builds the level select grid from levelTemplate and sizes the scroll panels to fit it.
 */
using UnityEngine;

public class createLevelOverview : MonoBehaviour {

    public GameObject levelTemplate;
    public scrolldirection[] scroll;

    void Start () {

        float x = -250.0f;
        float y = 150.0f;

        int currentLevel = (staticVar.currentLevel - 2) + 1;
        float lastY = y;
        // Makes maxLevel + 1 buttons, numbered from 1.
        for (int i = 1; i < (staticVar.maxLevel + 2); i++)
        {
            GameObject newLevel = Instantiate(levelTemplate);
            newLevel.transform.parent = transform;
            newLevel.transform.localScale = new Vector3(1, 1, 1);
            newLevel.transform.localPosition = new Vector3(x, y, 0);
            newLevel.GetComponent<levellabel>().Level = i;
            x += 120;
            // Columns fall at -250, -130, -10, 110 and 230, so a row holds five buttons before x
            // wraps back and y drops by 110.
            if(x > 250)
            {
                x = -250;
                y -= 110;
            }
            newLevel.SetActive(true);

            if (i == currentLevel)
                lastY = y;
        }
        
        // After the loop, y is 150 - 110 × (buttons / 5); for 12 buttons y is -70 and the panel
        // height is 220.
        float panelHeight = y *-1;
        panelHeight += 150;
        foreach(scrolldirection sr in scroll)
        {
            sr.PanelHeight = panelHeight;
        }
    }
}
