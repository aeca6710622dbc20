using UnityEngine;

public class isDead : MonoBehaviour
{
    public bool dead = false;
    float visibility = 1.0f;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        // visibility 1.0 marks fading as not started; dropping it to 0.9 starts the fade only
        // once.
        if (dead == true && visibility == 1.0f)
        {
            visibility = 0.9f;
            Invoke("Disappear", 0.1f * Time.deltaTime);
        }
    }

    void Disappear()
    {
        if (visibility > -0.1)
        {
            Color tmp = GetComponent<SpriteRenderer>().color;
            tmp.a = visibility;
            GetComponent<SpriteRenderer>().color = tmp;
            // Each step reschedules itself about one frame later and lowers alpha by 0.2 per
            // second, so 0.9 down to -0.1 takes about five seconds.
            Invoke("Disappear", 1f * Time.deltaTime);
            visibility -= 0.2f * Time.deltaTime;
        }
    }
}
