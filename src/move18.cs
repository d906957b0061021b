/*
 * Moves a 2D player from keyboard and Move-action input and turns on a light controller when a
 * Phase2 trigger is entered. Update handles jumping while grounded, scene reload and stepping, and
 * sprite facing, while FixedUpdate moves the transform at a walk or sprint speed and updates the
 * run object. A Ground collision sets the grounded flag and calls OkJump on the Jump object.
 */
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;

public class move18 : MonoBehaviour
{
    Rigidbody2D rb;
    public float moveSpeed;
    [SerializeField] float jumpForce = 20;
    /// <summary>
    /// Starts true, so a jump is allowed before the first Ground collision is reported.
    /// </summary>
    [SerializeField] bool isGrounded = true;
    public Vector2 moveDir;
    int groundContactCount = 0;

    [SerializeField] GameObject _jump;
    [SerializeField] GameObject _runE;
    [SerializeField] LightController _Boss;

    Animator animator;

    private void Awake()
    {
        animator = GetComponent<Animator>();
        rb = GetComponent<Rigidbody2D>();
    }

    private void Update()
    {
        if (Keyboard.current.spaceKey.wasPressedThisFrame && isGrounded)
        {
            // Clearing velocity before the upward impulse keeps each jump's height the same.
            rb.linearVelocity = Vector3.zero;
            this.rb.AddForceY(this.jumpForce, ForceMode2D.Impulse);
        }

        if (Keyboard.current.rKey.wasPressedThisFrame)
        {
            ResetScene();
        }

        if (Keyboard.current.nKey.wasPressedThisFrame)
        {
            LoadNextScene();
        }

        if (Keyboard.current.bKey.wasPressedThisFrame)
        {
            LoadPreviousScene();
        }

        var hAxis = Input.GetAxis("Horizontal");
        // Axis sign picks facing; 0 keeps the current scale.
        if (hAxis < 0)
        {
            this.transform.localScale = new Vector2(-7, 7);
        }
        else if (hAxis > 0)
        {
            this.transform.localScale = new Vector2(7, 7);
        }
    }

    void FixedUpdate()
    {
        if (Keyboard.current.shiftKey.isPressed)
        {
            moveSpeed = 15f;
            RunE Move = _runE.GetComponent<RunE>();
            if (Move != null)
            {
                Move.Run();
            }
        }
        else
        {
            moveSpeed = 7.5f;
            RunE Move = _runE.GetComponent<RunE>();
            if (Move != null)
            {
                Move.NoRun();
            }
        }
        // With full input at 7.5 units/s and a 0.02 s step, the transform moves 0.15 units per
        // step.
        this.transform.position += (Vector3)this.moveDir * this.moveSpeed * Time.deltaTime;
    }

    public void OnMove(InputValue value)
    {
        moveDir = value.Get<Vector2>();
        animator.SetFloat("moveX", moveDir.x);
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Ground"))
        {
            // Every Ground contact sets the flag and calls OkJump, even when already grounded.
            isGrounded = true;
            Jump OkJump = _jump.GetComponent<Jump>();
            if (OkJump != null)
            {
                OkJump.OkJump();
            }
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Phase2"))
        {
            // _Boss already holds a LightController; GetComponent fetches the LightController on
            // the same GameObject.
            LightController lightController = _Boss.GetComponent<LightController>();
            if (lightController != null)
            {
                // The Phase2 trigger isn't destroyed, so re-entering it sets isOn to true again
                // with no further change.
                lightController.isOn = true;
            }
        }
    }

    void LoadNextScene()
    {
        int currentSceneIndex = SceneManager.GetActiveScene().buildIndex;
        int nextSceneIndex = currentSceneIndex + 1;

        // At build index 1 of 2 scenes, index 2 equals the count, so only a message is logged.
        if (nextSceneIndex < SceneManager.sceneCountInBuildSettings)
        {
            SceneManager.LoadScene(nextSceneIndex);
        }
        else
        {
            Debug.Log("마지막 씬입니다.");
        }
    }

    void LoadPreviousScene()
    {
        int currentSceneIndex = SceneManager.GetActiveScene().buildIndex;
        int nextSceneIndex = currentSceneIndex - 1;

        // From build index 0 the result is -1, so nothing loads.
        if (nextSceneIndex >= 0)
        {
            SceneManager.LoadScene(nextSceneIndex);
        }
        else
        {
            Debug.Log("첫 번째 씬입니다.");
        }
    }

    void ResetScene()
    {
        int currentSceneIndex = SceneManager.GetActiveScene().buildIndex;
        // Reloading the active build index rebuilds the scene, resetting isGrounded to true.
        SceneManager.LoadScene(currentSceneIndex);
    }
}
