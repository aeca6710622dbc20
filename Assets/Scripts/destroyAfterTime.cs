using UnityEngine;

public class destroyAfterTime : MonoBehaviour
{


    public float timeToDeath = 1;

    // Start is called before the first frame update
    void Start()
    {
        // Scheduled once at Start; later changes to timeToDeath have no effect.
        Destroy(gameObject, timeToDeath);
    }

    // Update is called once per frame
    void Update()
    {
    }

}
