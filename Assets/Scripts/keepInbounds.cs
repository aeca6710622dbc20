/*
 * Wraps the object to the opposite edge when it leaves the play area: x beyond ±28.4, y below -16
 * or y above 14.5.
 */
using UnityEngine;

public class keepInbounds : MonoBehaviour
{
    float GC_WIDTH = 28.4f;
    float GC_HEIGHT = 16.0f;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (transform.position.x < -1 * GC_WIDTH)
        {
            transform.position = new Vector3(GC_WIDTH, transform.position.y, transform.position.z);
        }
        else if (transform.position.x > GC_WIDTH)
        {
            transform.position = new Vector3(-1 * GC_WIDTH, transform.position.y, transform.position.z);
        }

        if (transform.position.y < -1 * GC_HEIGHT)
        {
            // The top edge is 1.5 below GC_HEIGHT, so falling past -16 lands at 14.5 and rising
            // past 14.5 lands at -16.
            transform.position = new Vector3(transform.position.x, GC_HEIGHT - 1.5f, transform.position.z);
        }
        else if (transform.position.y > GC_HEIGHT - 1.5)
        {
            transform.position = new Vector3(transform.position.x, -1 * GC_HEIGHT, transform.position.z);
        }
    }
}
