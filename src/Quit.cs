using UnityEngine;
using UnityEngine.SceneManagement;
public class Quit : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Ends a player build; has no effect when run inside the editor.
    /// </summary>
    public void quit() {
        Application.Quit();
    }
}
