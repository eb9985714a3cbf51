using UnityEngine;

/// <summary>
/// Point settings of a level: points for parking, the least that earns a star, and the points lost to
/// obstacles.
/// </summary>
public class StartPlaying : MonoBehaviour {

    public int SuccessPoint;
    public int SuccessMin;
    public int hitPoint = 0;
    public startPointAnimation PointText;
}
