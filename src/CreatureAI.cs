/*
 * Makes a creature wander: each frame it counts down a timer, turns to a random heading every five
 * seconds, and moves forward at speed 2 along its facing while a child script reports contact, it
 * pushes up and flips z.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CreatureAI : MonoBehaviour
{
    MobAICollision collScript;
    private enum AI_Status { Idle, Run}
    Rigidbody CreatureRig;
    AI_Status ai_status= AI_Status.Run;
    float TimeToChangeDir;
    // Start is called before the first frame update
    private void Start()
    {
        CreatureRig = GetComponent<Rigidbody>();
        collScript = GetComponentInChildren<MobAICollision>();
    }

    // Update is called once per frame
    private void Update()
    {
        // The coroutine runs up to its yield within this call, so it acts as a per-frame step.
        StartCoroutine(CUpdate());
    }

    private IEnumerator CUpdate()
    {

        if (TimeToChangeDir <= 0)
        {
            // Integer overload, so the turn is -150 to 149 degrees.
            transform.Rotate(new Vector3(0, Random.Range(-150, 150), 0));
            TimeToChangeDir = 5;
        }
        else
        {
            TimeToChangeDir -= Time.deltaTime;
        }

        if (ai_status == AI_Status.Run)
        {
            Vector3 velocity = transform.rotation * new Vector3(0, CreatureRig.velocity.y, 2);
            CreatureRig.velocity = new Vector3(velocity.x, collScript.isCollision? 2 : CreatureRig.velocity.y, collScript.isCollision ? -velocity.z : velocity.z);
        }
        yield return null;
    }
}
