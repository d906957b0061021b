/*
 * Controls a player on a Rigidbody2D. Update handles the jump, the R, N and B scene keys and
 * sprite facing, while FixedUpdate moves the transform by the moveDir that OnMove stores, at a
 * Shift-selected speed. Counting Ground collisions lets isGrounded and the Jump object change only
 * on first contact and last exit. A Story-tagged trigger calls OnStory on the story object and is
 * destroyed afterwards.
 */
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;

public class move6 : MonoBehaviour
{
    [SerializeField]
    private GameObject _estory;
    [SerializeField]
    private GameObject _jump;
    [SerializeField]
    private GameObject _runE;
    /// <summary>
    /// Ground colliders in contact; isGrounded and the Jump object switch only when this moves
    /// between 0 and 1.
    /// </summary>
    private int groundContactCount = 0;
    private Rigidbody2D rb;
    public float moveSpeed;
    [SerializeField]
    private bool isGrounded;
    public Vector2 moveDir;
    [SerializeField]
    private float jumpForce = 20f;
    Animator animator;


    void Awake()
    {
        animator = GetComponent<Animator>();

        rb = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Keyboard.current.spaceKey.wasPressedThisFrame && isGrounded)
        {
            // Clearing velocity before the impulse gives every jump the same launch speed: with
            // mass 2 and jumpForce 20 the body leaves at 10 units per second upward, whatever it
            // was doing before.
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

        // Horizontal is the legacy smoothed axis, separate from moveDir; zero changes nothing, so
        // facing holds while idle.
        if (moveScale < 0)
        {
            transform.localScale = new Vector2(-7f, 7f);
        }

        else if (moveScale > 0)
        {
            transform.localScale = new Vector2(7f, 7f);
        }
    }

    #region FixedUpdate
    void FixedUpdate()
    {
        // Shift is read each physics step, giving 15 or 7.5; _runE must be assigned because
        // GetComponent is called on it every step.
        if (Keyboard.current.shiftKey.isPressed)
        {
            moveSpeed = 15f;
            RunE runE = _runE.GetComponent<RunE>();
            if (runE != null)
            {
                runE.Run();
            }
        }
        else
        {
            moveSpeed = 7.5f;
            RunE runE = _runE.GetComponent<RunE>();
            if (runE != null)
            {
                runE.NoRun();
            }
        }

        // Time.deltaTime inside FixedUpdate is the fixed step, so moveDir (0.5,0) at 15 with a
        // 0.02 step moves 0.15 units per step.
        transform.position += (Vector3)moveDir * moveSpeed * Time.deltaTime;
    }
    #endregion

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
            // The clamp stops the count going below zero on an unmatched exit.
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
        // Entering any trigger not tagged Ground clears isGrounded while no Ground contact is
        // held.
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

            // If the Story component is missing, the zone is left in place rather than destroyed.
            Story Estory = _estory.GetComponent<Story>();
            if (Estory != null)
            {
                Estory.OnStory();

                Destroy(collision.gameObject);
            }
        }
    }
    #endregion


    #region  Scene
    void LoadNextScene()
    {
        // Build index plus one must be below the build scene count; at the last scene it equals
        // the count and only a message is logged.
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
