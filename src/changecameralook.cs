using UnityEngine;

public class changecameralook : MonoBehaviour {

	/// <summary>
	/// Slowly turns this object toward the main camera, with a 90 degree yaw offset.
	/// </summary>
	void Update () {
        
        Quaternion targetRotation = Quaternion.LookRotation(Camera.main.transform.position - transform.position, transform.up) * Quaternion.Euler(0,90,0);
        transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * 1.0f);

    }
}
