/*
 * Copies EnemyBehaviour's patrol flags into the sprite flip and the walking and idle Animator
 * bools on each frame.
 */
using UnityEngine;

public class EnemyAnimation : MonoBehaviour
{
    SpriteRenderer rend;
    EnemyBehaviour enemy;
    Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        rend = GetComponent<SpriteRenderer>();
        enemy = GetComponent<EnemyBehaviour>();
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (enemy.moveL)
        {
            rend.flipX = false;
            anim.SetBool("isWalking", true);
            anim.SetBool("isIdle", false);

        }

        if (enemy.moveR)
        {
            rend.flipX = true;
            anim.SetBool("isWalking", true);
            anim.SetBool("isIdle", false);


        }

        // This check runs last. During the idle wait, a direction flag is still set but Patrol is
        // false, so idle overrides the walking bools set above.
        if (enemy.Patrol == false)
        {
            anim.SetBool("isWalking", false);
            anim.SetBool("isIdle", true);
        }
    }
}
