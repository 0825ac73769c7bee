using UnityEngine;
using UnityEngine.SceneManagement;
public class CANDC : MonoBehaviour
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
    /// Button handler; the scene name must be listed in build settings.
    /// </summary>
    public void candc() {
        SceneManager.LoadScene("CANDC");
    }
}
