/*
 * Plays a random clip from audioClip on the main camera's AudioSource when crash calls GameOver.
 */
using UnityEngine;

public class gameover : MonoBehaviour {

    public AudioClip[] audioClip;

    public void GameOver()
    {
        Camera.main.GetComponent<AudioSource>().clip = audioClip[Random.Range(0, audioClip.Length)];
        Camera.main.GetComponent<AudioSource>().Play();
    }
}
