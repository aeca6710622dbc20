/*
 * Moves the object up and down by changing its y position every 0.1 seconds through a ChangeDir
 * chain that reschedules itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class Bobbing : MonoBehaviour
{
    float spd = 0.1f;

    bool flip = false;

    // Start is called before the first frame update
    void Start()
    {
        Invoke("ChangeDir", 0.1f);
    }

    // Update is called once per frame
    void Update()
    {

    }

    void ChangeDir()
    {

        transform.position = new Vector3(transform.position.x, transform.position.y + spd, transform.position.z);

        // The step grows by 0.02 until flip is set, then shrinks by 0.02 until it reaches -0.2, so
        // spd swings between about 0.2 and -0.2.
        if (spd < 0.2f && flip == false)
        {
            spd += 0.02f;
        }
        else if (spd > -0.5f)
        {
            spd -= 0.02f;
        }

        if (spd >= 0.2f)
        {
            flip = true;
        }
        else if (spd <= -0.2f)
        {
            flip = false;
        }

        Invoke("ChangeDir", 0.1f);
    }
}
