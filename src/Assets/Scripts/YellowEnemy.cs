/*
 * Makes a turret enemy turn toward the assigned player within 30 units and fire turretBullet
 * copies from the turret transform. It only fires when its facing is within aimThreshold degrees
 * of the player and the cooldown has passed. It dies on the fifth bullet-layer hit: the renderers
 * and collider are hidden, the sound and particles play, a kill is counted, and removal comes a
 * second later, while dead stops aiming.
 */
using UnityEngine;

public class YellowEnemy : MonoBehaviour
{
    [SerializeField]
    private LayerMask bullet;
    [SerializeField]
    private ParticleSystem yellowEnemyParticleSystem;
    [SerializeField]
    private Renderer yellowEnemyRenderer;
    [SerializeField]
    private Renderer yellowEnemyTurretRenderer;
    [SerializeField]
    private Collider2D yellowEnemyCollider;
    [SerializeField]
    private GameObject turretObject;

    public float rotationSpeed = 200f;
    public Transform player;
    public Transform turret;
    public GameObject turretBullet;
    public float fireCooldown = 1f;
    public float aimThreshold = 5f;

    private AudioSource yellowEnemyAudioSource;
    /// <summary>
    /// Grows only while the player is in range and goes back to zero after each shot, so shots are
    /// at least fireCooldown apart.
    /// </summary>
    private float fireTimer = 0f;
    private float distance;
    private bool dead = false;
    private bool played = false;
    private int health = 5;

    void Start()
    {
        yellowEnemyAudioSource = gameObject.GetComponent<AudioSource>();
    }

    void Update()
    {
        if(!dead)
        {
            distance = Vector2.Distance(transform.position, player.transform.position);

            if(distance <= 30)
            {
                Vector2 dir = player.position - transform.position;
                // Atan2 gives the angle from the +x axis, so a player straight above gives 90,
                // which turns local right toward them.
                float targetAngle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;

                // smoothly rotate toward target angle
                float angle = Mathf.MoveTowardsAngle(transform.eulerAngles.z, targetAngle, rotationSpeed * Time.deltaTime);
                transform.rotation = Quaternion.Euler(0f, 0f, angle);

                // check how aligned the body is
                float angleDifference = Mathf.Abs(Mathf.DeltaAngle(transform.eulerAngles.z, targetAngle));

                // shooting
                fireTimer += Time.deltaTime;
                // The timer keeps running while the aim is off, so a shot fires as soon as the aim
                // lines up.
                if(angleDifference < aimThreshold && fireTimer >= fireCooldown)
                {
                    Shoot();
                    fireTimer = 0f;
                }
            }
        }
    }

    void Shoot()
    {
        GameObject bullet = Instantiate(turretBullet, turret.position, turret.rotation);
        Rigidbody2D rb = bullet.GetComponent<Rigidbody2D>();
        rb.linearVelocity = turret.right * 10;
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if((1 << collision.gameObject.layer & bullet.value) > 0)
        {
            health = health - 1;

            // Turning off the collider below stops further hits during the one-second delay.
            if(health <= 0)
            {
                if(!played)
                {
                    yellowEnemyAudioSource.Play();
                    played = true;
                    dead = true;
                }

                yellowEnemyRenderer.enabled = false;
                yellowEnemyTurretRenderer.enabled = false;
                yellowEnemyCollider.enabled = false;
                yellowEnemyParticleSystem.Play();
            
                GameController.Instance.AddKill();
                Destroy(gameObject, 1f);
            }
        }
    }
}
