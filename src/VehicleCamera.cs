using UnityEngine;

/// <summary>
/// Follows the target car from one of several views, each an offset in the car's space; CameraSwitch
/// moves to the next view.
/// </summary>
public class VehicleCamera : MonoBehaviour {

    public Transform target;
    public Vector3[] views;
    public int currentView = 0;

    public void CameraSwitch()
    {
        currentView = (currentView + 1) % views.Length;
    }

    // The crash camera takes over once the run ends.
    void OnGameOver()
    {
        enabled = false;
    }

    void LateUpdate () {
        transform.position = target.position + target.rotation * views[currentView];
        transform.rotation = Quaternion.LookRotation(target.position - transform.position, target.up);
    }
}
