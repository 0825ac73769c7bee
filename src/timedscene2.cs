using UnityEngine;
using UnityEngine.SceneManagement;

public class timedscene2 : MonoBehaviour
{
    public float timeStart = 1f;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Counts timeStart seconds down in scaled time, then loads Menu; a zero timeScale stops
        // the count.
        timeStart -= Time.deltaTime;
        if (timeStart <= 0) {
            SceneManager.LoadScene("Menu");
        }
        
    }
}
