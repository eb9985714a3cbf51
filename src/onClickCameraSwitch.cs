/*
 * On click, calls CameraSwitch on the main camera's VehicleCamera.
 */
using UnityEngine;

public class onClickCameraSwitch : MonoBehaviour {

    void OnClick()
    {
        Camera.main.GetComponent<VehicleCamera>().CameraSwitch();
    }
}
