/*
 * Moves a Rigidbody2D player and starts up to three story sequences. Update jumps, handles the R,
 * N and B scene keys and flips the sprite; FixedUpdate moves the transform by moveDir at 7.5, or
 * 15 with Shift; OnMove stores moveDir. Ground collisions are counted so isGrounded and the Jump
 * object change only on the first contact and the last exit. Triggers tagged Story, Story2 and
 * Story3 each call their story object and are then destroyed.
 */
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;

public class move8 : MonoBehaviour
{
    private Rigidbody2D rb;
    public float moveSpeed;

    [SerializeField]
    private bool isGrounded;
    public Vector2 moveDir;

    /// <summary>
    /// Number of Ground colliders touching; with two touching, leaving one gives 1 and isGrounded
    /// stays true.
    /// </summary>
    private int groundContactCount = 0;
    [SerializeField]
    private GameObject _jump;
    [SerializeField]
    private GameObject _runE;
    [SerializeField]
    private GameObject _gstory;
    [SerializeField]
    private GameObject _ggstory;
    [SerializeField]
    private GameObject _gggstory;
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

        // Velocity is zeroed so the impulse alone sets the launch: mass 1 and jumpForce 20 give 20
        // units per second upward.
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
        // The facing comes from the legacy Horizontal axis, not moveDir; at exactly zero the scale
        // is left as is.
        float moveScale = Input.GetAxis("Horizontal");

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
        // Evaluated every physics step; _runE must be assigned, as GetComponent is called on it
        // each time.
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

        // Time.deltaTime inside FixedUpdate is the fixed step: moveDir (1,0), speed 15 and a 0.02
        // step move 0.3 units.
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
            // Clamping at zero stops an unmatched exit pushing the count negative; only the drop
            // to zero disables jumping.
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
        // Any non-Ground trigger, including each story zone, clears isGrounded while no Ground
        // contact is held.
        if (collision.gameObject.CompareTag("Ground"))
        {
            // A Ground trigger sets the flag without counting, so it stays set until a non-Ground
            // trigger at count zero or a Ground collision exit that leaves the count at zero
            // clears it.
            isGrounded = true;
        }
        if (!collision.gameObject.CompareTag("Ground") && groundContactCount == 0)
        {
            isGrounded = false;
        }

        // Each tag calls a different story object; one GameObject has one tag, so only one branch
        // can match, and a zone whose component is missing stays in place.
        if (collision.gameObject.CompareTag("Story"))
        {


            GStory GStory = _gstory.GetComponent<GStory>();
            if (GStory != null)
            {
                GStory.OnStory();

                Destroy(collision.gameObject);
            }
        }

        if (collision.gameObject.CompareTag("Story2"))
        {


            GgStory GgStory = _ggstory.GetComponent<GgStory>();
            if (GgStory != null)
            {
                GgStory.OnStory();

                Destroy(collision.gameObject);
            }
        }

        if (collision.gameObject.CompareTag("Story3"))
        {


            GggStory GggStory = _gggstory.GetComponent<GggStory>();
            if (GggStory != null)
            {
                GggStory.OnStory();

                Destroy(collision.gameObject);
            }
        }
    }

    #endregion

    #region  Scene
    void LoadNextScene()
    {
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
        // Build index 0 gives -1, so the else branch logs instead of loading.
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
