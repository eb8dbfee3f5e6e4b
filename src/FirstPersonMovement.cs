using UnityEngine;

public class FirstPersonMovement : MonoBehaviour
{
    public float speed = 5;

    Rigidbody rigidbody;

    void Awake()
    {
        // Get the rigidbody on this.
        rigidbody = GetComponent<Rigidbody>();
    }

    void FixedUpdate()
    {
        // Move in the direction the character faces; the vertical velocity is kept for Jump.
        Vector3 targetVelocity = new Vector3(Input.GetAxisRaw("Horizontal") * speed, rigidbody.velocity.y, Input.GetAxisRaw("Vertical") * speed);
        rigidbody.velocity = transform.rotation * targetVelocity;
    }
}
