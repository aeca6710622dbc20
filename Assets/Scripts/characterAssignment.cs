/*
 * Lets a player cycle through animator controllers with that player's Fire1 and Fire2 buttons,
 * wrapping at both ends. Each choice is saved in PlayerPrefs under the animator_P key that
 * characterLoader reads.
 */
using UnityEngine;
using UnityEngine.UI;

public class characterAssignment : MonoBehaviour
{
    public Animator animator;
    public int whichPlayer = 1;
    public RuntimeAnimatorController[] anims;

    public int whichAnimator = 1;

    // Start is called before the first frame update
    void Start()
    {
        // Restores the saved index, with the inspector value as the default. It writes the index
        // back, so the key exists before any press.
        whichAnimator = PlayerPrefs.GetInt("animator_P" + whichPlayer, whichAnimator);
        PlayerPrefs.SetInt("animator_P" + whichPlayer, whichAnimator);
        animator.runtimeAnimatorController = anims[whichAnimator];
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetButtonDown("Fire1_P" + whichPlayer))
        {
            // With 4 controllers, Fire1 wraps index 3 to 0 and Fire2 wraps index 0 to 3.
            if (whichAnimator == anims.Length - 1)
            {
                whichAnimator = 0;
            }
            else
            {
                whichAnimator++;
            }
            animator.runtimeAnimatorController = anims[whichAnimator];
            PlayerPrefs.SetInt("animator_P" + whichPlayer, whichAnimator);

        }
        if (Input.GetButtonDown("Fire2_P" + whichPlayer))
        {
            if (whichAnimator == 0)
            {
                whichAnimator = anims.Length - 1;
            }
            else
            {
                whichAnimator--;
            }
            animator.runtimeAnimatorController = anims[whichAnimator];
            PlayerPrefs.SetInt("animator_P" + whichPlayer, whichAnimator);
        }
    }
}
