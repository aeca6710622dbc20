using UnityEngine;

    public class randomLocation : MonoBehaviour
    {
    // Start is called before the first frame update
    void Start()
    {
            // Same -28..28 by -16..16 area as the spawners, with z at 0.
            transform.position = new Vector3(Random.Range(-28f, 28f), Random.Range(-16f, 16f), 0);
        }

    // Update is called once per frame
    void Update()
    {

    }
}
