using UnityEngine;

/// <summary>
/// Frees the cursor lock at start; visibility is left to other scripts.
/// </summary>
public class MouseUnlocked : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Cursor.lockState = CursorLockMode.None;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
