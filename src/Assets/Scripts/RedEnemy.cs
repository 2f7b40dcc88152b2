/*
 * Makes an enemy chase the object named "Player" once it is within 10 units, moving at speed units
 * per second. A trigger contact with a layer in the bullet mask kills it: the sound plays once,
 * the body and collider are hidden, particles play, a kill is counted, and the object is removed
 * after a second. Touching the player counts a kill and removes the enemy at once.
 */
using UnityEngine;

public class RedEnemy : MonoBehaviour
{
    private GameObject player;
    [SerializeField]
    private LayerMask bullet;
    [SerializeField]
    private LayerMask playerMask;
    [SerializeField]
    private float speed;
    [SerializeField]
    private ParticleSystem redEnemyParticleSystem;
    [SerializeField]
    private Renderer redEnemyRenderer;
    [SerializeField]
    private Collider2D redEnemyCollider;
    private float distance;
    /// <summary>
    /// Stops the chase once a bullet has hit; it is set together with played.
    /// </summary>
    private bool dead = false;
    private bool played = false;
    private AudioSource redEnemyAudioSource;

    public GameController gameController;

    void Start()
    {
        player = GameObject.Find("Player");
        redEnemyAudioSource = gameObject.GetComponent<AudioSource>();
    }
    
    void Update()
    {
        if(!dead)
        {
            distance = Vector2.Distance(transform.position, player.transform.position);

            if(distance <= 10)
            {
                transform.position = Vector3.MoveTowards(transform.position, player.transform.position, speed * Time.deltaTime);
            }
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        // Shifting 1 by the layer index gives that layer's bit, so the AND is nonzero only when
        // the layer is in the mask; layer 8 gives 256.
        if((1 << collision.gameObject.layer & bullet.value) > 0)
        {
            if(!played)
            {
                redEnemyAudioSource.Play();
                played = true;
                dead = true;
            }

            redEnemyRenderer.enabled = false;
            redEnemyCollider.enabled = false;
            redEnemyParticleSystem.Play();

            GameController.Instance.AddKill();
            // The one-second delay lets the sound and particles on this object finish before it
            // goes.
            Destroy(gameObject, 1f);
        }

        if((1 << collision.gameObject.layer & playerMask.value) > 0)
        {
            GameController.Instance.AddKill();     
            Destroy(gameObject);
        }
    }
}
