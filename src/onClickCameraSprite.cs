/*
 * Logs what the pointer hits: on a new touch it logs the nearest hit's tag and notes hits on
 * CameraCar objects, and on a mouse press it logs the tag of every collider along the ray.
 */
using UnityEngine;

public class onClickCameraSprite : MonoBehaviour {

    public Transform[] SpritePosition;

    void Update () {

        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                // The ray starts from Input.mousePosition, in the touch case as well.
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;

                if (Physics.Raycast(ray, out hit))
                {
                    Debug.Log("Found Hit: " + hit.transform.gameObject.tag);
                    if (hit.transform.gameObject.CompareTag("CameraCar"))
                    {
                        Debug.Log("Hit Camera");
                    }
                }
            }
        }
        
        
        // Mouse Test
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            // RaycastAll returns every collider the ray crosses, not only the nearest one.
            RaycastHit[] hits = Physics.RaycastAll(ray);
            if (hits != null)
            {
                if (hits.Length > 0)
                {
                    for(int i = 0;i < hits.Length; i++)
                    {
                        Debug.Log("Found Hit: " + hits[i].collider.tag);
                    }
                }
            }
        }
    }
}
