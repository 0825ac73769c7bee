using UnityEngine;
using UnityEngine.SceneManagement;

public class Skip : MonoBehaviour
{
// Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // B skips straight to the Game scene from anywhere in this scene.
        if (Input.GetKeyDown(KeyCode.B))
                {
                    NextLine();
                }
    }
    
    public void NextLine()
    {
        SceneManager.LoadScene("Game");
        
    }
}
