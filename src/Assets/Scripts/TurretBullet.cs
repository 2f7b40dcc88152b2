/*
 * Sends the bullet along its local right axis at bulletSpeed, and removes it on touching any layer
 * in bulletDestroyedBy.
 */
using UnityEngine;

public class TurretBullet : MonoBehaviour
{
    [SerializeField]
    private float bulletSpeed = 50f;
    [SerializeField]
    private LayerMask bulletDestroyedBy;

    private Rigidbody2D rb;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        rb.linearVelocity = transform.right * bulletSpeed;
        // A bullet that never hits anything is removed after 10 seconds.
        Destroy(gameObject, 10);
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if((1 << collision.gameObject.layer & bulletDestroyedBy) > 0)
        {
            Destroy(gameObject);
        }
    }
}
