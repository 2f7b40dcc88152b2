/*
 * Enemy that chases the object named "Player" and dies after 30 bullet hits. Update moves it
 * straight toward the player at speed units per second until it is dead. Each bullet-layer trigger
 * costs one health. At zero, it hides its renderer and collider, plays particles and a death
 * sound, reports a kill to GameController.Instance and is destroyed one second later.
 */
using UnityEngine;

public class PurpleEnemy : MonoBehaviour
{
    [SerializeField] private LayerMask bullet, playerMask;
    [SerializeField] private float speed;
    [SerializeField] private ParticleSystem purpleEnemyParticleSystem;
    [SerializeField] private Renderer purpleEnemyRenderer;
    [SerializeField] private Collider2D purpleEnemyCollider;
    private GameObject player;
    private AudioSource purpleEnemyAudioSource;

    private float distance;
    private int health = 30;
    public GameController gameController;
    private bool dead = false, played = false;
    void Start()
    {
        player = GameObject.Find("Player");
        purpleEnemyAudioSource = gameObject.GetComponent<AudioSource>();
    }
    void Update()
    {
        if (!dead)
        {
            distance = Vector3.Distance(transform.position, player.transform.position);
            transform.position = Vector3.MoveTowards(transform.position, player.transform.position, speed * Time.deltaTime);
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if ((bullet.value & (1 << collision.gameObject.layer)) > 0)
        {
            health--;
            if (health <= 0)
            {
                // The played flag limits the death sound to a single play.
                if (!played)
                {
                    purpleEnemyAudioSource.Play();
                    played = true;
                    dead = true;
                }
                purpleEnemyRenderer.enabled = false;
                purpleEnemyCollider.enabled = false;
                purpleEnemyParticleSystem.Play();
                GameController.Instance.AddKill();
                // The one-second delay gives the particles and sound time to play.
                Destroy(gameObject, 1);
            }
        }
    }
}
