/*
 * Writes 1 to PlayerPrefs under each of the first three CarList names at start, so CarList needs
 * at least three entries.
 */
using UnityEngine;

public class carlist : MonoBehaviour {

    public GameObject[] CarList;
    public int[] price;

    void Start()
    {

        PlayerPrefs.SetInt(CarList[0].name, 1);
        PlayerPrefs.SetInt(CarList[1].name, 1);
        PlayerPrefs.SetInt(CarList[2].name, 1);
        PlayerPrefs.Save();
    }
}
