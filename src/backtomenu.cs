using UnityEngine;
using UnityEngine.SceneManagement;
public class backtomenu : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Escape at any point in this scene returns to the Menu scene.
        if (Input.GetKeyDown(KeyCode.Escape))
                {
                    SceneManager.LoadScene("Menu");
                }
    }
}
