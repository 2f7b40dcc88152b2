/*
 * Tracks the player's health, starting at 5, and handles death. A collider on the
 * red-enemy-and-bullet layers costs one health, which is mirrored in HealthBar. The first time
 * health reaches zero, movement, camera follow, renderer and collider are turned off, the death
 * sound and particles play, and "Game Over" loads a second later. A purple-enemy collider runs the
 * same death steps whatever the health is.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerHealth : MonoBehaviour
{
    [SerializeField] private LayerMask redEnemyAndBullet;
    [SerializeField] private LayerMask purpleEnemy;
    [SerializeField] private GameObject gameCamera;
    [SerializeField] private Renderer playerRenderer;
    [SerializeField] private Collider2D playerCollider;
    [SerializeField] private ParticleSystem playerParticleSystem;
    [SerializeField] private AudioSource playerDamageAudioSource, healthAudioSource;
    /// <summary>
    /// Fetched in Start with GetComponent from this object and used for the death sound.
    /// </summary>
    private AudioSource playerDeathAudioSource;

    private int health = 5;
    public static PlayerHealth Instance;
    private bool dead = false;
    void Awake()
    {
        Instance = this;
    }
    private void Start()
    {
        playerDeathAudioSource = GetComponent<AudioSource>();
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if ((redEnemyAndBullet.value & (1 << collision.gameObject.layer)) > 0)
        {
            health--;
            HealthBar.Instance.MinusHealth();
            playerDamageAudioSource.Play();
            // The dead flag stops later hits from restarting the death sequence.
            if (health <= 0 && !dead)
            {
                GetComponent<PlayerMovement>().enabled = false;
                gameCamera.GetComponent<CameraMovement>().enabled = false;
                playerRenderer.enabled = false;
                playerCollider.enabled = false;
                playerDeathAudioSource.Play();
                playerParticleSystem.Play();
                dead = true;
                StartCoroutine(LoadGameOverScene());
            }
        }
        if ((purpleEnemy.value & (1 << collision.gameObject.layer)) > 0)
        {
            GetComponent<PlayerMovement>().enabled = false;
            gameCamera.GetComponent<CameraMovement>().enabled = false;
            playerRenderer.enabled = false;
            playerCollider.enabled = false;
            playerDeathAudioSource.Play();
            playerParticleSystem.Play();
            dead = true;
            StartCoroutine(LoadGameOverScene());
        }
    } 
    /// <summary>
    /// The sound plays even at full health, and the count stays capped at 5.
    /// </summary>
    public void PlusHealth()
    {
        healthAudioSource.Play();
        if (health < 5)
        {
            health++;
        }
    }
    IEnumerator LoadGameOverScene()
    {
        // Scaled time: one second lets the death sound and particles play before the scene
        // changes.
        yield return new WaitForSeconds(1);
        SceneManager.LoadScene("Game Over");
    }
}
