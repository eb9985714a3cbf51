/*
 * Picks the car shown in the SpawnCarLook carousel and opens the level list.
 */
using UnityEngine;

public class onpressdrive : MonoBehaviour {

    public SpawnCarLook carList;
    public GameObject LevelList;
    public GameObject[] HideObject;

    void OnClick () {
        showLevel();
	}

    void showLevel()
    {
        // Loads the prefab from Resources/cars by the selected car's name; that name prefixes
        // every level and star key, so progress is kept per car.
        staticVar.player_car = Resources.Load("cars/" + carList.ListOfCar.CarList[carList.currentpos].name) as GameObject;
        LevelList.SetActive(true);

        foreach (GameObject obj in HideObject)
        {
            obj.SetActive(false);
        }
    }

}
