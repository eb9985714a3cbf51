/*
 * On a Player collision, shows the water particles and unparents them so they stay at their world
 * position.
 */
using UnityEngine;

public class hydrantwater : MonoBehaviour {

    public ParticleSystem ps;

    void OnCollisionEnter(Collision c)
    {
        if(c.gameObject.CompareTag("Player"))
        {
            ps.gameObject.SetActive(true);
            ps.gameObject.transform.parent = null;
        }
    }
}
