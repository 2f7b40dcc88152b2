/*
 * Final teleport trigger: it moves the player to (x, y, z), plays the particle effect and spawn
 * sound, swaps the level music for the boss-fight track and activates the boss object.
 */
using UnityEngine;

public class Exit3Controller : MonoBehaviour
{
    [SerializeField] private GameObject player, boss;
    [SerializeField] private LayerMask playerLayerMask;
    [SerializeField] private AudioSource SpawnInAudioSource, musicAudioSource, bossFightAudioSource;
    [SerializeField] private ParticleSystem playerParticleSystem;
    [SerializeField] private float x, y, z;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if ((playerLayerMask.value & (1 << collision.gameObject.layer)) > 0)
        {
            player.transform.position = new Vector3(x, y, z);
            playerParticleSystem.Play();
            SpawnInAudioSource.Play();
            musicAudioSource.Stop();
            bossFightAudioSource.Play();
            boss.SetActive(true);
        }
    }
}
