/*
 * Each frame, in play mode and in the editor, casts a ray down from just above this transform to
 * update isGrounded, and raises Grounded only when it changes from airborne to grounded.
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

    private void LateUpdate()
    {
        // The ray is twice distanceThreshold long: 0.3 units with the default 0.15.
        bool grounded = Physics.Raycast(RaycastOrigin, Vector3.down, distanceThreshold * 2);

        if (grounded && !isGrounded)
        {
            Grounded?.Invoke();
        }

        isGrounded = grounded;
    }

    private void OnDrawGizmosSelected()
    {
        Debug.DrawLine(RaycastOrigin, RaycastOrigin + Vector3.down * RaycastDistance, isGrounded ? Color.white : Color.red);
    }

    // Implementation Details
    private const float OriginOffset = 0.001f;
    private Vector3 RaycastOrigin => transform.position + Vector3.up * OriginOffset;
    private float RaycastDistance => distanceThreshold + OriginOffset;
}
