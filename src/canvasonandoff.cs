using UnityEngine;

/// <summary>
/// The canvas starts hidden and each Tab press flips it; this object needs a Canvas.
/// </summary>
public class canvasonandoff : MonoBehaviour
{
    public GameObject Options;

    // Start is called before the first frame update
    void Start()
    {
        this.GetComponent<Canvas>().enabled = false;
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
