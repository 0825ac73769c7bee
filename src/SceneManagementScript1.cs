using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneManagementScript1 : MonoBehaviour
{
    public GameObject player;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Escape acts only while this Canvas is showing, so the key does nothing while it is
        // hidden.
        if(this.GetComponent<Canvas> ().enabled) {
             if (Input.GetKeyDown(KeyCode.Escape))
                {
                    NextLine();
                }
        }
    }

    public void NextLine()
    {
        SceneManager.LoadScene("Menu");
        
    }
}
