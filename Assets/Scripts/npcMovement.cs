/*
 * Wanders an NPC in a random direction and picks a new one every 1 to 5 seconds through a
 * ChangeDir chain that reschedules itself. It flips the sprite and sets z from y the same way
 * PlayerMovement does.
 */
using UnityEngine;
using UnityEngine.UI;

public class npcMovement : MonoBehaviour
{
    public int speed = 10;
    public Vector3 direction = new Vector3(0, 0, 0);

    // Start is called before the first frame update
    void Start()
    {
        Invoke("ChangeDir", Random.Range(1f, 5f));
        // Each component is in -1 to 1, so actual speed ranges from near zero up to about 1.41
        // times speed on diagonals.
        direction = new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), 0);

    }

    // Update is called once per frame
    void Update()
    {
        transform.position += direction * Time.deltaTime * speed;

        if (direction.x > 0.1)
        {
            GetComponent<SpriteRenderer>().flipX = true;
        }
        else if (direction.x < -0.1)
        {
            GetComponent<SpriteRenderer>().flipX = false;
        }

        transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.y + 100);



    }

    void ChangeDir()
    {
        direction = new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), 0);

        Invoke("ChangeDir", Random.Range(1f, 5f));

    }

}
