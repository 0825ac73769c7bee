using UnityEngine;

public class Delete : MonoBehaviour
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
    /// Removes a 'deletable' object overlapping this trigger when M is pressed during the overlap.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        Debug.Log("enter");
        if (other.tag == "deletable")
        {
            Debug.Log("Book tag found");
            if (Input.GetKeyDown(KeyCode.M))
            {
                Debug.Log("E on boook");
                Destroy(other.gameObject);
            }
        }
    }
}
