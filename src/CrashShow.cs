using UnityEngine;

/// <summary>
/// Crash camera on the main camera: once a crash enables it, turns the camera toward the crash point.
/// </summary>
public class CrashShow : MonoBehaviour {

    public Vector3 point;

    void Update () {
        transform.rotation = Quaternion.LookRotation(point - transform.position, transform.up);
    }
}
