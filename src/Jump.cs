/*
 * On the Jump button, pushes the rigidbody upward and raises Jumped, but only while the optional
 * GroundCheck reports the transform grounded.
 */
using System;
using UnityEngine;

public class Jump : MonoBehaviour
{
    public float jumpStrength = 2;

    public event Action Jumped;

    [SerializeField, Tooltip("Prevents jumping when the transform is in mid-air.")]
    private GroundCheck groundCheck;

    void Reset()
    {
        // Try to get groundCheck.
        groundCheck = GetComponentInChildren<GroundCheck>();
    }

    void Awake()
    {
        rigidbody = GetComponent<Rigidbody>();
    }

    Rigidbody rigidbody;

    void LateUpdate()
    {
        if (Input.GetButtonDown("Jump"))
        {
            // With no GroundCheck assigned, the jump is always allowed; the default strength of 2
            // gives a force of 200.
            if (!groundCheck || groundCheck.isGrounded)
            {
                rigidbody.AddForce(Vector3.up * 100 * jumpStrength);
                Jumped?.Invoke();
            }
        }
    }
}
