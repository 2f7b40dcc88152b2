/*
 * Keeps this object at the referenced object's x and y, at a fixed z of -12.
 */
using UnityEngine;

public class MinimapCamera : MonoBehaviour
{
    [SerializeField] private GameObject minimapCamera;
    void Update()
    {
        transform.position = new Vector3(minimapCamera.transform.position.x, minimapCamera.transform.position.y, -12f);
    }
}
