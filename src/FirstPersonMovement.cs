using UnityEngine;

public class FirstPersonMovement : MonoBehaviour
{
    public float speed = 5;

    /// <summary>
    /// 'new' hides the inherited Component.rigidbody property.
    /// </summary>
    new Rigidbody rigidbody;

    void Awake()
    {
        // Get rigidbody.
        rigidbody = GetComponent<Rigidbody>();
    }

    void FixedUpdate()
    {
        // Walk along the axes, turned to where the character faces; the vertical velocity stays for Jump.
        Vector3 move = transform.rotation * new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical")) * speed;
        rigidbody.velocity = new Vector3(move.x, rigidbody.velocity.y, move.z);
    }
}
