using UnityEngine;

public class makeshadow : MonoBehaviour
{
    public Transform prefab;
    private Transform myShadow;
    // Start is called before the first frame update
    void Start()
    {
        // Placed 0.1 above at z 500, beyond the y + 100 depths movers get, and parented to the
        // object so it follows.
        myShadow = Instantiate(prefab, new Vector3(transform.position.x, transform.position.y + 0.1f, 500), Quaternion.identity);
        myShadow.transform.parent = gameObject.transform;

    }

    // Update is called once per frame
    void Update()
    {
    
    }
}
