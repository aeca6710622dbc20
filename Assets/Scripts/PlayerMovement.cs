/*
 * Moves a player sprite each frame from that player's own input axes, flips it to face its
 * horizontal motion, and sets the animator to idle (0) or moving (1).
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerMovement : MonoBehaviour
{
    public Animator animator;

    public int playerSpeed = 10;
    public int whichPlayer = 1;

    void Start()
    {

    }

    void Update()
    {
        // Axis names end in whichPlayer, so player 2 reads Horizontal_P2 and Vertical_P2.
        float x = Input.GetAxis("Horizontal_P" + whichPlayer);
        transform.position += new Vector3(x * Time.deltaTime * playerSpeed, 0, 0);

        if (x > 0.1)
        {
            GetComponent<SpriteRenderer>().flipX = true;
        }
        else if (x < -0.1)
        {
            GetComponent<SpriteRenderer>().flipX = false;
        }

        float y = Input.GetAxis("Vertical_P" + whichPlayer);
        transform.position += new Vector3(0, y * Time.deltaTime * playerSpeed, 0);
        // Depth comes from height: y = 3 gives z = 103, so objects lower on screen get a smaller
        // z.
        transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.y + 100);

        if (y > 0.1f || y < -0.1f || x > 0.1f || x < -0.1f)
        {
            animator.SetInteger("anim", 1);
        }
        else
        {
            animator.SetInteger("anim", 0);
        }


    }
}
