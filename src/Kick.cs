/*
 * Plays a kick when kickk is called, at most once a second, and enables Foot_Collider only for the
 * 0.75 s before Off_Collider disables it.
 */
using UnityEngine;
using System.Collections;

public class Kick : MonoBehaviour
{
    public Animation Anim;
    public BoxCollider Foot_Collider;

    float Last_Kick_Time;
    float Next_Time = 1.0f;
    // Use this for initialization
    void Start()
    {
        Last_Kick_Time = Time.time;
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void kickk()
    {
        // Start stamps the time, so calls in the first second, and within a second of the last
        // kick, are ignored.
        if (Time.time > Last_Kick_Time + Next_Time)
        {
            Last_Kick_Time = Time.time;
            Anim.Play("Kick");
            Foot_Collider.enabled = true;
            StartCoroutine(Off_Collider(0.75f));
        }

    }

    IEnumerator Off_Collider(float sec)
    {
        yield return new WaitForSeconds(sec);
        Foot_Collider.enabled = false;
    }

}
