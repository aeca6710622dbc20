using UnityEngine;

public class decoyWalk : MonoBehaviour
{
    public Animator animator;
    // Start is called before the first frame update
    void Start()
    {
        animator.SetInteger("anim", 1);
    }

    // Update is called once per frame
    void Update()
    {
        // Keeps anim at 1, the value PlayerMovement sets while moving.
        animator.SetInteger("anim", 1);
    }
}
