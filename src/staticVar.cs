using UnityEngine;

/// <summary>
/// Game state shared across scenes: pause, the current scene build index, the chosen car, gold and the
/// crash count.
/// </summary>
public class staticVar {

    public static bool isPause = false;
    public static int currentLevel = 0;
    // The level grid makes maxLevel + 1 buttons: three rows of five.
    public const int maxLevel = 14;
    public static GameObject player_car;
    public static int gold = PlayerPrefs.GetInt("gold");
    public static int crashCount = 0;
}
