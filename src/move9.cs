/*
 * Player controller with one story zone. Update handles the jump, the R, N and B scene keys and
 * sprite facing, while FixedUpdate moves the transform by the stored moveDir at 10, or 20 while
 * Shift is held. Counting Ground collisions makes isGrounded and the Jump object switch only at
 * the first contact and the last exit, and a Story-tagged trigger calls OnStory on the story
 * object and is destroyed.
 */
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;

public class move9 : MonoBehaviour
{
    [SerializeField]
    private GameObject _hstory;
    [SerializeField]
    private GameObject _jump;
    [SerializeField]
    private GameObject _runE;
    private Rigidbody2D rb;
    public float moveSpeed;
    [SerializeField]
    private bool isGrounded;
    public Vector2 moveDir;
    [SerializeField]
    private float jumpForce = 25f;
    private int groundContactCount = 0;
    Animator animator;


    void Awake()
    {
        animator = GetComponent<Animator>();

        rb = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        // Velocity is cleared before the impulse, so with mass 1 the jump starts at 25 units per
        // second upward.
        if (Keyboard.current.spaceKey.wasPressedThisFrame && isGrounded)
        {
            rb.linearVelocity = Vector2.zero;

            rb.AddForceY(jumpForce, ForceMode2D.Impulse);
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
        float moveScale = Input.GetAxis("Horizontal");

        // A negative axis gives x-scale 1.7 and a positive one gives -1.7; zero leaves the last
        // scale.
        if (moveScale < 0)
        {
            transform.localScale = new Vector2(1.7f, 1.7f);
        }

        else if (moveScale > 0)
        {
            transform.localScale = new Vector2(-1.7f, 1.7f);
        }
    }

    #region FixedUpdate
    void FixedUpdate()
    {
        // Re-read every physics step; _runE must be assigned because GetComponent is called on it
        // each step.
        if (Keyboard.current.shiftKey.isPressed)
        {
            moveSpeed = 20f;
            RunE runE = _runE.GetComponent<RunE>();
            if (runE != null)
            {
                runE.Run();
            }
        }
        else
        {
            moveSpeed = 10f;
            RunE runE = _runE.GetComponent<RunE>();
            if (runE != null)
            {
                runE.NoRun();
            }
        }

        // With the fixed step as Time.deltaTime, moveDir (1,0) at 20 and a 0.02 step moves 0.4
        // units.
        transform.position += (Vector3)moveDir * moveSpeed * Time.deltaTime;
    }
    #endregion

    /// <summary>
    /// Invoked by name from player input; moveDir keeps this value until the next call.
    /// </summary>
    public void OnMove(InputValue value)
    {
        moveDir = value.Get<Vector2>();

        animator.SetFloat("moveX", moveDir.x);
    }

    #region Event
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Ground"))
        {
            // Only the first Ground contact, from 0 to 1, sets isGrounded and calls OkJump.
            groundContactCount++;
            if (groundContactCount == 1)
            {
                isGrounded = true;
                Jump Jump = _jump.GetComponent<Jump>();
                if (Jump != null)
                {
                    Jump.OkJump();
                }
            }
        }
    }

    private void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Ground"))
        {
            // The clamp keeps an unmatched exit from making the count negative; only the last exit
            // disables jumping.
            groundContactCount = Mathf.Max(0, groundContactCount - 1);
            if (groundContactCount == 0)
            {
                isGrounded = false;
                Jump Jump = _jump.GetComponent<Jump>();
                if (Jump != null)
                {
                    Jump.NoJump();
                }
            }
        }
    }
    #endregion

    #region Trigger
    void OnTriggerEnter2D(Collider2D collision)
    {
        // Non-Ground triggers clear isGrounded while no Ground contact is held.
        if (collision.gameObject.CompareTag("Ground"))
        {
            isGrounded = true;
        }
        if (!collision.gameObject.CompareTag("Ground") && groundContactCount == 0)
        {
            isGrounded = false;
        }

        if (collision.gameObject.CompareTag("Story"))
        {
            HStory HStory = _hstory.GetComponent<HStory>();
            // The zone is destroyed only after the story component is found and started.
            if (HStory != null)
            {
                HStory.OnStory();

                Destroy(collision.gameObject);
            }
        }
    }
    #endregion


    #region  Scene
    void LoadNextScene()
    {
        // At the last build scene the index equals the scene count, so only a message is logged.
        int nextSceneIndex = SceneManager.GetActiveScene().buildIndex + 1;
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
        int previousSceneIndex = SceneManager.GetActiveScene().buildIndex - 1;
        if (previousSceneIndex >= 0)
        {
            SceneManager.LoadScene(previousSceneIndex);
        }
        else
        {
            Debug.Log("첫 번째 씬입니다.");
        }
    }

    void ResetScene()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
    #endregion
}
