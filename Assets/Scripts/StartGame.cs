using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class StartGame : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Submit in this scene starts a match by loading PlayRoom.
        if (Input.GetButtonDown("Submit"))
        {
            SceneManager.LoadScene("PlayRoom");
        }
    }
}
