using UnityEngine;
using UnityEngine.UI;

public class characterLoader : MonoBehaviour
{
    private int charNum;
    public Animator animator;
    public int whichPlayer = 1;
    public RuntimeAnimatorController[] anims;
    // Start is called before the first frame update
    void Start()
    {
        // An unset key reads as 0, the first controller; characterAssignment writes this key.
        charNum = PlayerPrefs.GetInt("animator_P" + whichPlayer);
        animator.runtimeAnimatorController = anims[charNum];
    }

    // Update is called once per frame
    void Update()
    {

    }
}
