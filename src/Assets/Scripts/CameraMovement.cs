/*
 * Eases the camera toward the target's x and y each frame, keeping the camera's own z.
 */
using UnityEngine;

public class CameraMovement : MonoBehaviour
{
    public Transform target;
    public float followSpeed = 5f;

    void Update()
    {
        if (target == null) return;

        Vector3 desiredPosition = new Vector3(target.position.x, target.position.y, transform.position.z);
        // Covers a fraction of the gap per frame: 5 × 0.016 s = 0.08, so 8% closer.
        transform.position = Vector3.Lerp(transform.position, desiredPosition, followSpeed * Time.deltaTime);
    }
}
