/*
 * Casts a short ray down in each LateUpdate to set isGrounded, and raises Grounded only on the
 * change from airborne to grounded. ExecuteInEditMode makes it run in the editor too.
 */
using System;
using UnityEngine;

[ExecuteInEditMode]
public class GroundCheck : MonoBehaviour
{
    [Tooltip("Maximum distance from the ground.")]
    public float distanceThreshold = 0.15f;

    [Tooltip("Whether this transform is grounded now.")]
    public bool isGrounded = true;

    public event Action Grounded;

    const float OriginOffset = 0.001f;

    private void LateUpdate()
    {
        bool grounded = Physics.Raycast(RaycastOrigin, Vector3.down, RaycastDistance);

        if (grounded && !isGrounded)
        {
            Grounded?.Invoke();
        }

        isGrounded = grounded;
    }

    /// <summary>
    /// The ray starts 0.001 above the transform and is lengthened by the same amount, so a
    /// threshold of 0.15 casts 0.151 and still hits a floor the transform rests on exactly.
    /// </summary>
    private Vector3 RaycastOrigin => transform.position + Vector3.up * OriginOffset;
    private float RaycastDistance => distanceThreshold + OriginOffset;

    private void OnDrawGizmosSelected()
    {
        Debug.DrawLine(RaycastOrigin, RaycastOrigin + Vector3.down * RaycastDistance, isGrounded ? Color.white : Color.red);
    }
}
