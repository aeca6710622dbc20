/*
 * Fills the scene at start. It spawns howMany copies of each of the first three prefabs and one
 * each of prefab4 to prefab6. Each object lands at its own random point with x in -28 to 28 and y
 * in -16 to 16.
 */
using UnityEngine;

public class controller : MonoBehaviour
{
    public Transform prefab;
    public Transform prefab2;
    public Transform prefab3;
    public Transform prefab4;
    public Transform prefab5;
    public Transform prefab6;
    public int howMany = 30;
    // Start is called before the first frame update
    void Start()
    {
        // With the default of 30, the loop makes 90 objects, and the three single spawns bring the
        // total to 93.
        for (int i = 0; i < howMany; i++)
        {


            Instantiate(prefab, new Vector3(Random.Range(-28f, 28f), Random.Range(-16f, 16f), 0), Quaternion.identity);

            Instantiate(prefab2, new Vector3(Random.Range(-28f, 28f), Random.Range(-16f, 16f), 0), Quaternion.identity);

            Instantiate(prefab3, new Vector3(Random.Range(-28f, 28f), Random.Range(-16f, 16f), 0), Quaternion.identity);

        }
        Instantiate(prefab4, new Vector3(Random.Range(-28f, 28f), Random.Range(-16f, 16f), 0), Quaternion.identity);

        Instantiate(prefab5, new Vector3(Random.Range(-28f, 28f), Random.Range(-16f, 16f), 0), Quaternion.identity);

        Instantiate(prefab6, new Vector3(Random.Range(-28f, 28f), Random.Range(-16f, 16f), 0), Quaternion.identity);

    }




    // Update is called once per frame
    void Update()
    {
        
    }
}
