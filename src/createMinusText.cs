/*
 * Shows a copy of the minus point text under this object, waits for its animation to play once at
 * speed 1.5, runs the callback and destroys the copy; crash calls it for each charged box2 hit.
 */
using UnityEngine;
using System.Collections;

public class createMinusText : MonoBehaviour {

    public GameObject minusPointText;

    public delegate void onFinishPlayMinusText();

    public void SpawnMinusText(onFinishPlayMinusText func)
    {
        StartCoroutine(SpawnMinusTextInternal(func));
    }

    IEnumerator SpawnMinusTextInternal(onFinishPlayMinusText func)
    {
        // The copy keeps the template's world pose and is reset to unit local scale after
        // reparenting.
        var minus = Instantiate(minusPointText, minusPointText.transform.position, minusPointText.transform.rotation);
        minus.transform.parent = transform;
        minus.transform.localScale = new Vector3(1, 1, 1);
        minus.GetComponent<Animator>().enabled = true;
        minus.SetActive(true);

        Animator an = minus.GetComponent<Animator>();
        an.speed = 1.5f;
        yield return WaitForAnimation(an);

        // The callback may be null, and then only the copy is removed.
        if (func != null)
        {
            func();
        }

        Destroy(minus);
    }

    /// <summary>
    /// Yields frames until the normalized time of layer 0 reaches 1, the end of one play of the state.
    /// </summary>
    IEnumerator WaitForAnimation(Animator animation)
    {
        do
        {
            yield return null;
        } while (animation.GetCurrentAnimatorStateInfo(0).normalizedTime < 1);
    }

}
