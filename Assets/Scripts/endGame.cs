/*
 * Watches the listed players. Once at most one still has PlayerMovement enabled, it shows the win
 * text; Submit then reloads PlayRoom and Cancel loads MainMenu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class endGame : MonoBehaviour
{
    public PlayerMovement[] alivePlayers;
    public Text winText;
    int count = 0;

    // Start is called before the first frame update
    void Start()
    {
      
    }

    // Update is called once per frame
    void Update()
    {

        for (int i =0; i < alivePlayers.Length; i++)
        {
            if (alivePlayers[i].enabled == false)
            {
                // count is reset only in the else branch, so once the threshold is met it keeps
                // growing and the win state stays on.
                count++;
            }
        }

        if (count >= alivePlayers.Length-1)
        {
            winText.enabled = true;
            if (Input.GetButtonDown("Submit"))
            {
                SceneManager.LoadScene("PlayRoom");
            }

            if (Input.GetButtonDown("Cancel"))
            {
                SceneManager.LoadScene("MainMenu");
            }
        }
        else
        {
            count = 0;
        }

        
    }
}
