/*
 * Tracks whether a collider tagged Player is inside this trigger; isCollision reports the result
 * to collisionUpdate.
 */
using UnityEngine;

public class collision : MonoBehaviour {

    bool isCollisionPlayer;
    
    public bool isCollision()
    {
        return isCollisionPlayer;
    }

	void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            isCollisionPlayer = true;
        }
        // Applies to any collider that enters or leaves, not only the player.
        other.isTrigger = false;
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            isCollisionPlayer = false;
        }
        other.isTrigger = false;
    }
}
