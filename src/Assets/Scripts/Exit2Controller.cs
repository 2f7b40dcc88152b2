/*
 * Teleport trigger like the first exit, but it moves the player to the inspector-set (x, y, z)
 * before starting the particle effect and spawn sound.
 */
using UnityEngine;

public class Exit2Controller : MonoBehaviour
{
    [SerializeField] private GameObject player;
    [SerializeField] private LayerMask playerLayerMask;
    [SerializeField] private AudioSource SpawnInAudioSource;
    [SerializeField] private ParticleSystem playerParticleSystem;
    [SerializeField] private float x, y, z;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if ((playerLayerMask.value & (1 << collision.gameObject.layer)) > 0)
        {
            player.transform.position = new Vector3(x, y, z);
            playerParticleSystem.Play();
            SpawnInAudioSource.Play();
        }
    }
}
