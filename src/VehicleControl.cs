using UnityEngine;

/// <summary>
/// Drives the car along its forward axis by the throttle the pedal buttons set; the hand brake and a crash
/// (kinematic body) hold it.
/// </summary>
public class VehicleControl : MonoBehaviour {

    public float speed = 100.0f;

    float accel = 0.0f;
    bool handBrake = false;

    public void CarAccelForward(float amount)
    {
        accel = amount;
    }

    public void CarHandBrake(bool isBrake)
    {
        handBrake = isBrake;
    }

    void Update () {
        Rigidbody body = GetComponent<Rigidbody>();
        if (body.isKinematic)
            return;

        body.velocity = handBrake ? Vector3.zero : transform.forward * (accel * speed);
        transform.position += body.velocity * Time.deltaTime;
    }
}
