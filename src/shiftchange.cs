using UnityEngine;

/// <summary>
/// Gear button: forward (isUp) or reverse, switched by each click.
/// </summary>
public class shiftchange : MonoBehaviour {

    public bool isUp = true;

    void OnClick () {
        isUp = !isUp;
    }
}
