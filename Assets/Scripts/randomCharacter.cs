using UnityEngine;

public class randomCharacter : MonoBehaviour
{
    public SpriteRenderer spriteRenderer;
    public Animator animator;
    public Animator[] anims;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
