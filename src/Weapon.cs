/*
 * Picks a weapon animation each frame from input. The left mouse button plays Weapon at a random
 * speed from 1 to 1.7, W plays Weapon_Walk, and anything else plays Weapon_Idle at 0.7.
 */
using UnityEngine;

public class Weapon : MonoBehaviour
{
    public Animator animator; 
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButton(0))
        {
            animator.enabled = true;
            animator.Play("Weapon");
            animator.speed = Random.Range(1f, 1.7f);
        }
        else if (Input.GetKey(KeyCode.W))
        {
            animator.enabled = true;
            animator.Play("Weapon_Walk");
            animator.speed = 1f;
            // With LeftShift held, the clip stays Weapon_Walk and only the speed changes, from 1
            // to 2.
            if (Input.GetKey(KeyCode.LeftShift))
            {
                animator.enabled = true;
                animator.Play("Weapon_Walk");
                animator.speed = 2f;
            }

        }
        else
        {
            animator.enabled = true;
            animator.Play("Weapon_Idle");
            animator.speed = 0.7f;
        }
    }
}
