/*
 * Works like attackScript with the buttons swapped: Fire2 plays the sound, starts the cooldown and
 * sets the attack animation, and Fire1 only spends the cooldown. Nothing is spawned or hit-tested
 * here.
 */
using UnityEngine;
using UnityEngine.UI;

public class npcAttack : MonoBehaviour
{
    public Transform prefab;
    public Animator animator;
    AudioSource sndPlayer;

    public int whichPlayer = 1;
    public float attackOffsetX = 3;
    public float attackOffsetY = 1.4f;
    bool canHit = true;
    public float attackCooldown = 5;

    // Start is called before the first frame update
    void Start()
    {
        sndPlayer = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetButtonDown("Fire2_P" + whichPlayer) && canHit == true)
        {
            playSound();
            canHit = false;
            // canHit turns true again only when attackTimer runs attackCooldown seconds later, 5
            // by default.
            Invoke("attackTimer", attackCooldown);
            if (GetComponent<SpriteRenderer>().flipX == true)
            {
                attackOffsetX = 2;
            }
            else
            {
                attackOffsetX = -2;
            }
            // The bool stays true only on the frame of the press, because the else branch clears
            // it on every other frame.
            animator.SetBool("isAttacking", true);


        }

        else
        {
            animator.SetBool("isAttacking", false);
        }

        if (Input.GetButtonDown("Fire1_P" + whichPlayer) && canHit == true)
        {
            canHit = false;
            Invoke("attackTimer", attackCooldown);
        }
    }

    void attackTimer()
    {
        canHit = true;
    }

    public void playSound()
    {
        sndPlayer.Play();
    }

}
