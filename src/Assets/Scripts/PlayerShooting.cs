/*
 * Fires one bullet per left click, at most once every two seconds of scaled time, spawned at the
 * gun's position and rotation with a sound.
 */
using UnityEngine;
using UnityEngine.InputSystem;

public class PlayerShooting : MonoBehaviour
{
    [SerializeField] private GameObject bullet;
    [SerializeField] private Transform gun;
    [SerializeField] private AudioSource gunAudioSound;

    private float shootCooldown = 2f;
    /// <summary>
    /// Negative infinity lets the first click fire at once.
    /// </summary>
    private float lastShootTime = -Mathf.Infinity;

    void Update()
    {
        if (Mouse.current.leftButton.wasPressedThisFrame && Time.time >= lastShootTime + shootCooldown)
        {
            Shoot();
            lastShootTime = Time.time;
        }
    }

    void Shoot()
    {
        Instantiate(bullet, gun.position, gun.rotation);
        gunAudioSound.Play();
    }
}
