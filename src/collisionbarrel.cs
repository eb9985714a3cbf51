/*
 * Plays a random explosion and a particle effect when a barrel is hit, removing its mesh at once
 * and the whole object once the particles stop.
 */
using UnityEngine;

public class collisionbarrel : MonoBehaviour {

    public ParticleSystem ps;
    public AudioClip[] Explosion;
    public bool isCollision;
    
    public void setCollision()
    {
        isCollision = true;
        ps.gameObject.SetActive(true);
        ps.Play();
        // Clearing the mesh hides the barrel while the effect still plays.
        gameObject.GetComponent<MeshFilter>().mesh = null;
        gameObject.GetComponent<AudioSource>().clip = Explosion[Random.Range(0, Explosion.Length)];
        gameObject.GetComponent<AudioSource>().Play();
    }

    void Update()
    {
        if(isCollision)
        {
            if (!ps.isPlaying)
            {
                Destroy(gameObject);
            }
        }
    }
}
