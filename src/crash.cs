/*
 * Ends the run when the player's car hits anything not tagged Finish, street, box or box2, and
 * charges a point penalty for box2 objects. A crash freezes the rigidbody, points the CrashShow
 * camera at the contact, sends OnGameOver to every GameObject, logs an analytics event and counts
 * the crash; Update then shows the game over screen 1.5 seconds later.
 */
using UnityEngine;
using System.Collections.Generic;

public class crash : MonoBehaviour {

    public GameObject HitObject;
    public GameObject GameOver;
    public createMinusText minusText;
    public StartPlaying properties;

    /// <summary>
    /// The first collision that would count as a crash is passed over and only sets this flag.
    /// </summary>
    private bool firstCrash = false;
    private bool isCrash = false;
    /// <summary>
    /// Names of the box2 objects already charged; objects that share a name are charged only once
    /// between them.
    /// </summary>
    private Dictionary<string, bool> crashObject = new Dictionary<string, bool>();
    public AudioClip[] CrashSound;
    public AudioClip minusPointSound;
    private float time = 0.0f;

    

    void OnCollisionEnter(Collision col)
    {
        if (!col.gameObject.CompareTag("Finish") && !col.gameObject.CompareTag("street") && !col.gameObject.CompareTag("box") && !col.gameObject.CompareTag("box2"))
        {
            if(!firstCrash)
            {
                firstCrash = true;
                return;
            }

            isCrash = true;
            
            //HIT OT WALL
            Vector3 point = new Vector3();
            // Only the first contact point is used; if there are no contacts, point stays at the
            // zero vector.
            foreach (ContactPoint contact in col.contacts)
            {
                point = contact.point;
                Instantiate(HitObject, point, Quaternion.identity);
                break;
            }
            
            
            GetComponent<Rigidbody>().isKinematic = true;
            GetComponent<Rigidbody>().velocity = Vector3.zero;

            Camera.main.GetComponent<CrashShow>().point = point;
            Camera.main.GetComponent<CrashShow>().enabled = true;

            // DontRequireReceiver lets every object get OnGameOver without each one needing to
            // define the method.
            var objects = FindObjectsOfType(typeof(GameObject));
            foreach (GameObject o in objects)
            {
                o.SendMessage("OnGameOver", SendMessageOptions.DontRequireReceiver);
            }

            Camera.main.GetComponent<AudioSource>().clip = CrashSound[Random.Range(0, CrashSound.Length)];
            Camera.main.GetComponent<AudioSource>().Play();


            string eventName = "GameOver";
            var parameters = new Dictionary<string, object>();
            parameters.Add("Level", staticVar.currentLevel - 2 + 1);
            parameters.Add("Car", staticVar.player_car);
            parameters.Add("Gold", staticVar.gold);
            parameters.Add("hitWith", col.gameObject.tag);
            UnityEngine.Analytics.Analytics.CustomEvent(eventName, parameters);

            // onPressRepeat reads this count to decide when to show an ad before a retry.
            staticVar.crashCount ++;
        }
        else
        {
            if(col.gameObject.CompareTag("box2"))
            {
                if (crashObject.ContainsKey(col.gameObject.name) == true)
                    return;

                // The penalty goes into StartPlaying.hitPoint, which SuccessLevel subtracts from
                // SuccessPoint, and is also taken off the shown maximum, which is floored at zero.
                properties.hitPoint += col.gameObject.GetComponent<hitPoint>().point;
                properties.PointText.max -= col.gameObject.GetComponent<hitPoint>().point;

                if (properties.PointText.max < 0)
                {
                    properties.PointText.max = 0;
                }

                crashObject.Add(col.gameObject.name, true);
                
                collisionbarrel cb = col.gameObject.GetComponent<collisionbarrel>();
                if (cb != null)
                {                    
                    cb.setCollision();
                }

                minusText.SpawnMinusText(delegate ()
                {

                });

                Camera.main.GetComponent<AudioSource>().clip = minusPointSound;
                Camera.main.GetComponent<AudioSource>().Play();
                
            }
            
        }
    }

    void Update()
    {
        if(isCrash)
        {
            time += Time.deltaTime;
            // isCrash is cleared after the screen is shown, so GameOver runs once per crash.
            if(time >= 1.5f)
            {
                GameOver.SetActive(true);
                GameOver.GetComponent<gameover>().GameOver();
                isCrash = false;

            }
        }
    }
}
