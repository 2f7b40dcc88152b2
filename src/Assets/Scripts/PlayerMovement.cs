/*
 * Top-down movement: input sets a target velocity, FixedUpdate eases the Rigidbody2D toward it,
 * and Update turns the body to face the mouse. The Move callbacks store the input vector. Controls
 * are enabled only while this component is, so disabling it stops input reading as well as both
 * updates.
 */
using UnityEngine;
using UnityEngine.InputSystem;

[RequireComponent(typeof(Rigidbody2D))]
public class PlayerMovement : MonoBehaviour
{
    public float moveSpeed = 10f;
    public float acceleration = 20f;
    public float deceleration = 15f;
    public float rotationSpeed = 360f;
    public float rotationSnapThreshold = 2f;

    private Rigidbody2D rb;
    private Vector2 moveInput;
    private Vector2 targetVelocity;
    private Camera mainCamera;
    private PlayerControls controls;

    void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
        mainCamera = Camera.main;

        controls = new PlayerControls();
        controls.Player.Move.performed += ctx => moveInput = ctx.ReadValue<Vector2>();
        controls.Player.Move.canceled += ctx => moveInput = Vector2.zero;
    }
    void OnEnable()
    {
        controls.Enable();
    }
    void OnDisable()
    {
        controls.Disable();
    }
    void Update()
    {
        // Normalizing keeps diagonal speed at moveSpeed, and a zero vector stays zero.
        targetVelocity = moveInput.normalized * moveSpeed;

        Vector2 mouseScreenPos = Mouse.current.position.ReadValue();
        Vector2 dirToMouse = (Vector2)mainCamera.ScreenToWorldPoint(mouseScreenPos) - (Vector2)transform.position;
        float targetAngle = Mathf.Atan2(dirToMouse.y, dirToMouse.x) * Mathf.Rad2Deg;

        float currentAngle = rb.rotation;
        // DeltaAngle gives the shortest signed difference: from 170° to -170° it is +20°, not
        // -340°.
        float angleDiff = Mathf.DeltaAngle(currentAngle, targetAngle);

        if (Mathf.Abs(angleDiff) > rotationSnapThreshold)
        {
            float maxStep = rotationSpeed * Time.deltaTime;
            // Clamping stops overshoot: at 360°/s and 0.02 s the step is 7.2°, but a 5° gap gets
            // only 5°.
            float stepAngle = Mathf.Clamp(Mathf.Sign(angleDiff) * maxStep, -Mathf.Abs(angleDiff), Mathf.Abs(angleDiff));
            rb.MoveRotation(currentAngle + stepAngle);
        }
    }
    void FixedUpdate()
    {
        Vector2 velocity = rb.linearVelocity;
        Vector2 velocityDifference = targetVelocity - velocity;

        float accelRate = (targetVelocity.magnitude > 0f) ? acceleration : deceleration;
        // Velocity changes by at most accelRate × fixedDeltaTime per step: 20 × 0.02 = 0.4, so
        // reaching 10 from rest takes 25 steps, about half a second.
        velocityDifference = Vector2.ClampMagnitude(velocityDifference, accelRate * Time.fixedDeltaTime);

        rb.linearVelocity += velocityDifference;
    }
}
