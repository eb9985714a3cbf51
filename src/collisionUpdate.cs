/*
 * Decides when the car is parked: the center trigger and at least three of the front, left, right
 * and back triggers must hold the player for WaitTime seconds in a row.
 */
using UnityEngine;

public class collisionUpdate : MonoBehaviour {

    public float WaitTime = 10.0f;

    public collision front;
    public collision left;
    public collision right;
    public collision back;
    public collision center;

    public GameObject ProgressBar;
    public GameObject Success;
    public GameObject[] DisableOnSuccess;

    /// <summary>
    /// Seconds the car has stayed parked; any frame that breaks the condition resets it to zero.
    /// </summary>
    float time = 0.0f;

    bool success = false;

	// Update is called once per frame
	void Update () {

        if (success)
            return;

	    if(center.isCollision())
        {
            int collisionCount = 0;
            if (front.isCollision())
                collisionCount++;
            if (left.isCollision())
                collisionCount++;
            if (right.isCollision())
                collisionCount++;
            if (back.isCollision())
                collisionCount++;
            if(collisionCount >= 3)
            {
                time += Time.deltaTime;
                ProgressBar.SetActive(true);
                // Fill fraction of the bar; with a WaitTime of 10, 2.5 seconds parked shows a
                // quarter bar.
                ProgressBar.GetComponent<progressbarTime>().setValue(time / WaitTime);
                if(time >= WaitTime)
                {
                    // Latched, so Update returns early afterwards and Success() runs only once.
                    success = true;
                    Success.SetActive(true);
                    ProgressBar.SetActive(false);

                    foreach(GameObject obj in DisableOnSuccess)
                    {
                        obj.SetActive(false);
                    }
                    Success.GetComponent<SuccessLevel>().Success();
                }
            }
            else
            {
                time = 0.0f;
                ProgressBar.SetActive(false);
            }
        }
        else
        {
            time = 0.0f;
            ProgressBar.SetActive(false);
        }
	}
}
