using UnityEngine;

/// <summary>
/// Shows the cursor once at start; nothing here hides it again.
/// </summary>
public class CursurShow : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Cursor.visible = true;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
