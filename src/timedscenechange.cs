using UnityEngine;
using UnityEngine.SceneManagement;

public class timedscenechange : MonoBehaviour
{
    public float timeStart = 1f;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Same countdown as timedscene2 but loads Game; timeStart is seconds of scaled time.
        timeStart -= Time.deltaTime;
        if (timeStart <= 0) {
            SceneManager.LoadScene("Game");
        }
        
    }
}
