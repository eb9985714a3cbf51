using UnityEngine;

/// <summary>
/// Component whose Start and Update do nothing.
/// </summary>
public class goalcheck : MonoBehaviour {
    
    public goalcheck()
    {

    }

	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {

	    
	}
}
