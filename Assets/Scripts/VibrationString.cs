using UnityEngine;

public class VibrationString : MonoBehaviour
{
    public int nodes = 20;
    public float width = 10;

    // Lays the water's nodes evenly along its width, from the object's position, onto the LineRenderer
    public void CreateWater()
    {
        LineRenderer line = GetComponent<LineRenderer>();
        line.positionCount = nodes;
        for (int i = 0; i < nodes; i++)
        {
            // The last node lands exactly at width: 5 nodes over 8 give offsets 0, 2, 4, 6, 8.
            line.SetPosition(i, transform.position + new Vector3(width * i / (nodes - 1), 0, 0));
        }
    }
}
