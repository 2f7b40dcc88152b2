/*
 * Health pickup: a collider on the player layers entering its trigger adds one health to both
 * counters and destroys the pickup.
 */
using UnityEngine;

public class AddHealth : MonoBehaviour
{
    [SerializeField] private LayerMask player;
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if ((player.value & (1 << collision.gameObject.layer)) > 0)
        {
            PlayerHealth.Instance.PlusHealth();
            HealthBar.Instance.PlusHealth();
            Destroy(gameObject);
        }
    }
}
