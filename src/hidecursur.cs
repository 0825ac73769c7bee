using UnityEngine;

/// <summary>
/// Hides the cursor once at start; the lock state is left unchanged.
/// </summary>
public class hidecursur : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Cursor.visible = false;
    }

}
