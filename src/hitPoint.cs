/*
 * Penalty points that crash charges once when the car hits this box2 object.
 */
using UnityEngine;

public class hitPoint : MonoBehaviour {

    public int point;

}
