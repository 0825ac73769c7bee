using UnityEngine;
using UnityEngine.SceneManagement;
/// <summary>
/// Start button handler: loads the Intro scene, which must be in build settings.
/// </summary>
public class PlayButton : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    
    //change the scene
    public void loadscene() 
    {
        SceneManager.LoadScene("Intro");
    }
}
