/*
 * Walks the object back and forth along x. While Patrol is set, it moves in the direction given by
 * moveL or moveR. At the end of a leg it clears Patrol, and a coroutine waits idleTime seconds
 * before turning it around and setting Patrol again. EnemyAnimation reads the same public flags.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyBehaviour : MonoBehaviour
{
    public bool Patrol = false;
    public bool moveL = false;
    public bool moveR = false;
    public float speed;

    public float idleTime;

    public float distLeft; //initial value
    public float distRight;//initial value
    public float travelledDistL;//initial value
    public float travelledDistR;//initial value
    Transform pos;

    // Start is called before the first frame update
    void Start()
    {
        pos = GetComponent<Transform>();
    }

    // Update is called once per frame
    void Update()
    {
        if (!Patrol)
        {
            pos.position = pos.position;
        }

        // moveL is checked first, so with both direction flags set only the left leg runs.
        if (Patrol == true && moveL == true)
        {
            MoveLeft();
        }
        else if (Patrol && moveR)
        {
            MoveRight();
        }
    }

    private void MoveLeft()
    {
        // The travelled counters grow by elapsed seconds, not by distance, so distLeft works as a
        // duration: with speed 2 and distLeft 3, the enemy walks about 6 units left over 3
        // seconds.
        if (travelledDistL < distLeft)
        {
            pos.position = pos.position + new Vector3(-speed * Time.deltaTime, 0, 0);
            travelledDistL = travelledDistL + 1 * Time.deltaTime;
        }
        if (travelledDistL >= distLeft)
        {
            // Clearing Patrol stops further movement, so only one idle coroutine starts per leg.
            travelledDistL = 0;
            Patrol = false;
            StartCoroutine(StartIdleL(idleTime));
        }
    }

    private void MoveRight()
    {
        if (travelledDistR < distRight)
        {
            pos.position = pos.position + new Vector3(speed * Time.deltaTime, 0, 0);
            travelledDistR = travelledDistR + 1 * Time.deltaTime;
        }
        if (travelledDistR >= distRight)
        {

            travelledDistR = 0;
            Patrol = false;
            StartCoroutine(StartIdleR(idleTime));
        }
    }

    IEnumerator StartIdleL(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        Patrol = true;
        moveL = false;
        moveR = true;
    }

    IEnumerator StartIdleR(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        Patrol = true;
        moveR = false;
        moveL = true;
    }
}
