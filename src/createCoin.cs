/*
 * Spawns an animated copy of coinTemplate with sound under this object, waits for its animation to
 * finish, calls the given callback and destroys the copy.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class createCoin : MonoBehaviour {

    public GameObject coinTemplate;

    public delegate void onFinishPlayCoin();

    public void SpawnCoin(onFinishPlayCoin func)
    {
        StartCoroutine(SpawnCoinInternal(func));
    }

    IEnumerator SpawnCoinInternal(onFinishPlayCoin func)
    {
        // The copy starts at the template's own position and rotation, then is given a unit local
        // scale after reparenting.
        var coin = Instantiate(coinTemplate, coinTemplate.transform.position, coinTemplate.transform.rotation);
        coin.transform.parent = transform;
        coin.transform.localScale = new Vector3(1, 1, 1);
        coin.GetComponent<Animator>().enabled = true;
        coin.SetActive(true);
        coin.GetComponent<AudioSource>().Play();

        Animator an = coin.GetComponent<Animator>();
        an.speed = 1.5f;
        yield return WaitForAnimation(an);

        if(func != null)
        {
            func();
        }

        Destroy(coin);
    }

    IEnumerator WaitForAnimation(Animator animation)
    {
        // Always yields at least one frame before it checks the normalizedTime of layer 0 against
        // 1.
        do
        {
            yield return null;
        } while (animation.GetCurrentAnimatorStateInfo(0).normalizedTime < 1);
    }
    
}
