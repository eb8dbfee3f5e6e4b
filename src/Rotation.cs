/*
 * Turns this object to 250 degrees yaw in world space once at start.
 */
using UnityEngine;

public class Rotation : MonoBehaviour
{ 

    void Start()
    {
        transform.rotation = Quaternion.Euler(new Vector3(0.0f,250.0f,0.0f) );

    }
}
