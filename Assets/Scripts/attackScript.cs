/*
 * Runs a player's attack on that player's Fire1 button when the cooldown allows. It plays a sound,
 * spawns the attack object beside the sprite and box-casts there against the Player and NPC
 * layers. A struck player gets the Death trigger and the death effects, and loses its movement and
 * attack scripts. A struck NPC stops moving, is flagged through isDead and a decoy appears
 * somewhere random. Fire2 only spends the cooldown.
 */
using UnityEngine;
using UnityEngine.UI;

public class attackScript : MonoBehaviour
{
    public Transform prefab;
    public Animator animator;
    AudioSource sndPlayer;

    public int whichPlayer = 1;
    public float attackOffsetX = 3;
    public float attackOffsetY = 1.4f;
    /// <summary>
    /// Cleared by an attack or a Fire2 press, and set again only by attackTimer after
    /// attackCooldown seconds.
    /// </summary>
    bool canHit = true;
    public float attackCooldown = 5;

    public Transform deathSoundPrefab;
    public Transform deathDecoyPrefab;
    public Transform redDeath;


    // Start is called before the first frame update
    void Start()
    {
        sndPlayer = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetButtonDown("Fire1_P" + whichPlayer) && canHit == true)
        {
            playSound();
            canHit = false;
            Invoke("attackTimer", attackCooldown);
            if (GetComponent<SpriteRenderer>().flipX == true)
            {
                // flipX is true after moving right, so the strike lands 2 units right of the
                // player; otherwise it lands 2 units left.
                attackOffsetX = 2;
            }
            else
            {
                attackOffsetX = -2;
            }
            Transform obj = Instantiate(prefab, new Vector3(transform.position.x + attackOffsetX, transform.position.y + attackOffsetY, 0), Quaternion.identity);
            // Parenting makes the attack object move with the attacker.
            obj.transform.parent = gameObject.transform;
            // A zero-distance cast with a 2 by 3 box tests for overlap at the attack's position,
            // and it returns one hit per layer: at most one player and one NPC per swing.
            RaycastHit2D hitPlayer = Physics2D.BoxCast(new Vector2(obj.transform.position.x, obj.transform.position.y), new Vector2(2, 3), 0f, Vector2.zero, 0f, LayerMask.GetMask("Player"));
            RaycastHit2D hitNPC = Physics2D.BoxCast(new Vector2(obj.transform.position.x, obj.transform.position.y), new Vector2(2, 3), 0f, Vector2.zero, 0f, LayerMask.GetMask("NPC"));


            if (hitPlayer)
            {
                Animator hitAnimator = hitPlayer.transform.GetComponent<Animator>();
                PlayerMovement hitPlayerMovement = hitPlayer.transform.GetComponent<PlayerMovement>();
                attackScript hitAttackScript = hitPlayer.transform.GetComponent<attackScript>();
                // The death effects and the camera shake run only if the struck player's attack
                // script is still enabled, so a second hit on a disabled player repeats none of
                // them.
                if (hitAttackScript.enabled == true)
                {
                    hitAnimator.SetTrigger("Death");
                    Instantiate(deathSoundPrefab, new Vector3(Random.Range(-28f, 28f), Random.Range(-16f, 16f), 0), Quaternion.identity);
                    Instantiate(redDeath, new Vector3(0, 0, 500), Quaternion.identity);
                    Camera.main.GetComponent<cameraShake>().shakeDuration = 0.5f;
                }

                    hitPlayerMovement.enabled = false;
                    hitAttackScript.enabled = false;
                
            }

            if (hitNPC)
            {
                Animator hitAnimator = hitNPC.transform.GetComponent<Animator>();
                npcMovement hitNpcMovement = hitNPC.transform.GetComponent<npcMovement>();
                isDead hitDead = hitNPC.transform.GetComponent<isDead>();
                hitAnimator.SetTrigger("Death");
                hitNpcMovement.enabled = false;
                hitDead.dead = true;
                Instantiate(deathDecoyPrefab, new Vector3(Random.Range(-28f, 28f), Random.Range(-16f, 16f), 0), Quaternion.identity);

            }

            animator.SetBool("isAttacking", true);


        }

        else
        {
            animator.SetBool("isAttacking", false);
        }

        if (Input.GetButtonDown("Fire2_P" + whichPlayer) && canHit == true)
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
