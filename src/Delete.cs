using UnityEngine;

public class Delete : MonoBehaviour
{
    // M as pressed in Update, and whether it counts in this physics step's trigger calls.
    bool pressedM, pressedMThisStep;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The next physics step may come frames later, so the press is kept until it.
        if (Input.GetKeyDown(KeyCode.M))
        {
            pressedM = true;
        }
    }

    void FixedUpdate()
    {
        pressedMThisStep = pressedM;
        pressedM = false;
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
            if (pressedMThisStep)
            {
                Debug.Log("E on boook");
                Destroy(other.gameObject);
            }
        }
    }
}
