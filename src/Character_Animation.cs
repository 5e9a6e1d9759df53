/*
 * Plays one animation on a character, chosen by the first set flag in a fixed order, and makes
 * walkers pace back and forth. Start records the uniform scale and picks the clip. For Walk it
 * also starts a coroutine that flips isForward after a random wait and then restarts itself.
 * Update reads isForward every frame to move the object along its local axis and to mirror it
 * through the sign of the z scale.
 */
using UnityEngine;
using System.Collections;

public class Character_Animation : MonoBehaviour {

    public bool Setting;
    public bool Setting_Talk;
    public bool Idle;
    public bool Stand_Talk;
    public bool Mitting;
    public bool Phone_Talk;
    public bool Walk;
    Vector3 characterPos;
    /// <summary>
    /// Taken from the z axis only. Update writes this one value to all three axes, so a non-uniform
    /// starting scale becomes uniform once walking starts.
    /// </summary>
    float  Get_Scale;
    bool isForward = true;

	// Use this for initialization
	void Start () {


        characterPos = gameObject.transform.position;
        Get_Scale = transform.localScale.z;

        // The else-if chain sets a priority: if both Setting and Walk are ticked, only "sitting"
        // plays and no movement starts. With no flag set, the character idles.
        if (Setting == true)
        {
            GetComponent<Animation>().Play("sitting");
        }
        else if (Setting_Talk == true)
        {
            GetComponent<Animation>().Play("sit_talk");
        }
        else if (Idle == true)
        {
            GetComponent<Animation>().Play("idle");
        }
        else if (Stand_Talk == true)
        {
            GetComponent<Animation>().Play("talk");
        }
        else if (Mitting == true)
        {
            GetComponent<Animation>().Play("meeting");
        }
        else if (Phone_Talk == true)
        {
            GetComponent<Animation>().Play("talk_on_phone");
        }
        else if (Walk == true)
        {
            GetComponent<Animation>().Play("walking");
            // Only the Walk branch starts the direction-flipping loop, so the other poses never
            // change isForward.
            StartCoroutine("waitFor_Walk");
        }
        else {
            GetComponent<Animation>().Play("idle");
        }

	}
	
	// Update is called once per frame
	void Update () {

        if (Walk == true)
        {
            if (isForward == true)
            {
                // Translate defaults to the object's own space, so the walker moves 2 units per
                // second along its facing. At 50 fps that is 0.04 units per frame.
                gameObject.transform.Translate(Vector3.forward * Time.deltaTime * 2f);
            }
            else if (isForward == false)
            {
                gameObject.transform.Translate(Vector3.back * Time.deltaTime * 2f);
            }

            if (isForward == true)
            {
                gameObject.transform.localScale = new Vector3(Get_Scale, Get_Scale, Get_Scale);
            }
            else if (isForward == false)
            {
                // The negative z scale flips the model visually. The direction of travel comes
                // from Vector3.back above, not from this scale.
                gameObject.transform.localScale = new Vector3(Get_Scale, Get_Scale, -Get_Scale);
            }
        }
    
	}

    IEnumerator waitFor_Walk () {

            // The integer overload of Random.Range excludes its upper bound, so each wait is 7, 8,
            // 9 or 10 whole seconds.
            yield return new WaitForSeconds(Random.Range(7, 11));

            if (isForward == true)
            {
                isForward = false;
            }
            else
            {
                isForward = true;
            }
        // Restarting by name makes this an endless loop that flips direction once per wait for as
        // long as the object runs coroutines.
        StartCoroutine("waitFor_Walk");
    }
}
