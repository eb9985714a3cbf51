using UnityEngine;

/// <summary>
/// Points display of a level: the most points the run can still earn.
/// </summary>
public class startPointAnimation : MonoBehaviour {

    public int max;
}
