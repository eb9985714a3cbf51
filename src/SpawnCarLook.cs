using UnityEngine;

/// <summary>
/// Car chooser of the menu: the car list and the index of the chosen car.
/// </summary>
public class SpawnCarLook : MonoBehaviour {

    public carlist ListOfCar;
    public int currentpos = 0;
}
