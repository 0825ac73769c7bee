using System;
using UnityEngine;

public class Jump : MonoBehaviour
{
    public event Action Jumped;

    public float jumpStrength = 2;

    /// <summary>
    /// 'new' hides the inherited Component.rigidbody property.
    /// </summary>
    new Rigidbody rigidbody;

    [SerializeField, Tooltip("Prevents jumping when the transform is in mid-air.")]
    GroundCheck groundCheck;

    void Reset()
    {
        // Try to get groundCheck.
        groundCheck = GetComponentInChildren<GroundCheck>();
    }

    void Awake()
    {
        // Get rigidbody.
        rigidbody = GetComponent<Rigidbody>();
    }

    // Check for jump
    void LateUpdate()
    {
        if (Input.GetButtonDown("Jump"))
        {
            // Jump when the Jump button is pressed and we are on the ground.
            if (!groundCheck || groundCheck.isGrounded)
            {
                // Note: Real Upwards Force = jumpStrength * 100
                rigidbody.AddForce(Vector3.up * 100 * jumpStrength);
                Jumped?.Invoke();
            }
        }
    }
}
