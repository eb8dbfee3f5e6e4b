/*
 * Mouse look: smoothed, accumulated mouse movement tilts this transform up and down and turns the
 * character transform left and right, with the cursor locked at start.
 */
using UnityEngine;

public class FirstPersonLook : MonoBehaviour
{
    public float sensitivity = 2.0f;
    public float smoothing = 1.5f;

    [SerializeField]
    private Transform character;

    Vector2 velocity;
    Vector2 frameVelocity;

    void Reset()
    {
        // Get the character from the FirstPersonMovement in parents.
        character = GetComponentInParent<FirstPersonMovement>().transform;
    }

    void Start()
    {
        Cursor.lockState = CursorLockMode.Locked;
    }

    void Update()
    {
        // Get smooth velocity.
        Vector2 mouseDelta = Vector2.Scale(new Vector2(Input.GetAxisRaw("Mouse X"), Input.GetAxisRaw("Mouse Y")), Vector2.one * sensitivity);
        // Moves 1/smoothing of the way toward the new delta each frame, about 0.67 with 1.5; Lerp
        // clamps the factor to 1, so smoothing at or below 1 means no smoothing.
        frameVelocity = Vector2.Lerp(frameVelocity, mouseDelta, 1 / smoothing);
        velocity += frameVelocity;
        // Pitch stays within -90..90 degrees so the view can't flip over; yaw has no limit.
        velocity.y = Mathf.Clamp(velocity.y, -90, 90);

        transform.localRotation = Quaternion.AngleAxis(-velocity.y, Vector3.right);
        character.localRotation = Quaternion.AngleAxis(velocity.x, Vector3.up);
    }
}
