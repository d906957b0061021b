/*
 * Moves a 2D player from keyboard and Move-action input and reacts to what it touches. Update
 * polls keys for jumping, scene changes and facing, while FixedUpdate applies walk or sprint speed
 * to the latest Move direction and tells the run object which state is active. Ground collisions
 * are counted so the grounded flag, which gates jumping, changes only on the first contact and the
 * last exit. Overlapping a Story, Story2 or Story3 marker calls OnStory on the matching assigned
 * object and removes the marker.
 */
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;

public class Move14 : MonoBehaviour
{
    Rigidbody2D rb;
    public float moveSpeed;
    /// <summary>
    /// Applied as an upward impulse, so the jump starts at jumpForce divided by the body's mass,
    /// e.g. 20 units/s at mass 1.
    /// </summary>
    [SerializeField] float jumpForce = 20;
    [SerializeField] bool isGrounded = false;
    public Vector2 moveDir;
    /// <summary>
    /// Number of Ground colliders touched right now; isGrounded follows it only when it crosses
    /// between 0 and 1.
    /// </summary>
    public int groundContactCount = 0;

    [SerializeField] GameObject _jump;
    [SerializeField] GameObject _runE;
    [SerializeField] GameObject _mstory;
    [SerializeField] GameObject _mmstory;
    [SerializeField] GameObject _mmmstory;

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
            // Zeroing velocity first makes every jump start from the same speed, so leftover
            // downward speed doesn't shorten it.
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
        // A negative x scale mirrors the sprite to face left; zero input keeps the last facing.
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
        // Time.deltaTime here is the fixed step; with a 0.02 s step and moveDir (1, 0), walking
        // moves 0.15 units per step and sprinting 0.3.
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
            groundContactCount++;
            // Only the first Ground contact flips the state; landing across two platforms gives 1
            // then 2, with one OkJump call.
            if (groundContactCount == 1)
            {
                isGrounded = true;
                Jump OkJump = _jump.GetComponent<Jump>();
                if (OkJump != null)
                {
                    OkJump.OkJump();
                }
            }
        }
    }

    void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Ground"))
        {
            // Clamped at zero so an uncounted exit can't go negative; from two contacts one exit
            // leaves 1 and the player stays grounded.
            groundContactCount = Mathf.Max(0, groundContactCount - 1);
            if (groundContactCount == 0)
            {
                isGrounded = false;
                Jump NoJump = _jump.GetComponent<Jump>();
                if (NoJump != null)
                {
                    NoJump.NoJump();
                }
            }
        }

    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        // Any trigger overlap sets isGrounded: true for a Ground trigger, false for any other
        // tag, including the story markers below, while no Ground contact is held.
        if (collision.gameObject.CompareTag("Ground"))
        {
            isGrounded = true;
        }

        if (collision.gameObject.CompareTag("Ground") == false && groundContactCount == 0)
        {
            isGrounded = false;
        }

        if (collision.gameObject.CompareTag("Story"))
        {
            MStory Story = _mstory.GetComponent<MStory>();
            if (Story != null)
            {
                Story.OnStory();
                // Removing the marker after OnStory stops it firing again; without the component
                // the marker stays.
                Destroy(collision.gameObject);
            }
        }
        if (collision.gameObject.CompareTag("Story2"))
        {
            MmStory Story = _mmstory.GetComponent<MmStory>();
            if (Story != null)
            {
                Story.OnStory();
                Destroy(collision.gameObject);
            }
        }
        if (collision.gameObject.CompareTag("Story3"))
        {
            MmmStory Story = _mmmstory.GetComponent<MmmStory>();
            if (Story != null)
            {
                Story.OnStory();
                Destroy(collision.gameObject);
            }
        }
    }

    void LoadNextScene()
    {
        int currentSceneIndex = SceneManager.GetActiveScene().buildIndex;
        int nextSceneIndex = currentSceneIndex + 1;

        // At build index 2 of 3 scenes, index 3 isn't below the count, so only a message is
        // logged.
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

        // Index 0 gives -1, so the first scene logs a message instead of loading.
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
        SceneManager.LoadScene(currentSceneIndex);
    }

}
