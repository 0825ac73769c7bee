/*
 * Hides a canvas at Start, then shows it while a collider tagged Book is inside this trigger and
 * hides it again on exit.
 */
using UnityEngine;

public class Irange : MonoBehaviour
{
    public GameObject Canvases;
    // Start is called before the first frame update
    void Start()
    {
        Canvases.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter(Collider other)
        {
            Debug.Log("enter2");
            if (other.tag == "Book")
            {
                Canvases.SetActive(true);
                
            }
        }

    void OnTriggerExit(Collider other)
            {
                Debug.Log("exit");
                if (other.tag == "Book")
                {
                    Canvases.SetActive(false);
                }
            }
    
    /// <summary>
    /// BookIncrementer calls this right after it destroys a picked-up book.
    /// </summary>
    public void TurnOffBookCanvas() {
        Canvases.SetActive(false);
    }
}
