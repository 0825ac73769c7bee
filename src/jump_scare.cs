using UnityEngine;
using UnityEngine.SceneManagement;

public class jump_scare : MonoBehaviour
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
    /// Touching any collider tagged JumpScare loads the Jump scene at once.
    /// </summary>
    void OnTriggerEnter(Collider other)
        {
            if (other.tag == "JumpScare")
            {
                SceneManager.LoadScene("Jump");
            }
        }
}
