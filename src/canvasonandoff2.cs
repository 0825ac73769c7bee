using UnityEngine;

/// <summary>
/// The canvas starts shown and Tab toggles it; canvasonandoff is the same but starts hidden.
/// </summary>
public class canvasonandoff2 : MonoBehaviour
{
    public GameObject Options;

    // Start is called before the first frame update
    void Start()
    {
        this.GetComponent<Canvas>().enabled = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Tab))
        {
            if(this.GetComponent<Canvas>().enabled == false) {
                this.GetComponent<Canvas>().enabled = true;
               }
            else {
                this.GetComponent<Canvas>().enabled = false;
               }
        }
   } 
}
