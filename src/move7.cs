/*
 * Runs a player on a Rigidbody2D with two story zones. Update jumps, reloads or switches scenes on
 * key presses and flips the sprite, while FixedUpdate moves the transform by moveDir at 10, or 20
 * with Shift. Ground collisions are counted so isGrounded and the Jump object toggle only at the
 * first contact and the last exit. Story and Story2 triggers call OnStory on their own story
 * object and are destroyed once it is found.
 */
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;

public class move7 : MonoBehaviour
{
    [SerializeField]
    private GameObject _fstory;
    [SerializeField]
    private GameObject _ffstory;
    [SerializeField]
    private GameObject _jump;
    [SerializeField]
    private GameObject _runE;
    private int groundContactCount = 0;
    private Rigidbody2D rb;
    public float moveSpeed;
    [SerializeField]
    private bool isGrounded;
    public Vector2 moveDir;
    [SerializeField]
    private float jumpForce = 25f;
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

        // Signs are reversed here: a negative axis sets x-scale 1.7 and a positive axis sets -1.7;
        // zero keeps the last facing.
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
        // Speed is rechosen each physics step as 20 or 10, and RunE is told; _runE must be
        // assigned since GetComponent is called on it each step.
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

        // Time.deltaTime is the fixed step here, so moveDir (1,0) at 10 with a 0.02 step moves 0.2
        // units.
        transform.position += (Vector3)moveDir * moveSpeed * Time.deltaTime;
    }
    #endregion

    public void OnMove(InputValue value)
    {
        // Persists until the next input callback; moveX follows its x component.
        moveDir = value.Get<Vector2>();

        animator.SetFloat("moveX", moveDir.x);
    }

    #region Event
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Ground"))
        {
            // Only the first Ground contact, taking the count from 0 to 1, enables jumping.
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
            // Clamped at zero for an exit without a counted enter; isGrounded clears only when the
            // last Ground collider leaves.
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
        // A non-Ground trigger clears isGrounded while no Ground contact is held, so story zones
        // entered while standing keep the jump.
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
            FStory FStory = _fstory.GetComponent<FStory>();
            if (FStory != null)
            {
                FStory.OnStory();

                Destroy(collision.gameObject);
            }
        }

        // Story and Story2 are separate tags, and one GameObject holds one tag, so a zone fires at
        // most one of these branches.
        if (collision.gameObject.CompareTag("Story2"))
        {
            FfStory FfStory = _ffstory.GetComponent<FfStory>();
            if (FfStory != null)
            {
                FfStory.OnStory();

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
        // From build index 0 this is -1, so nothing loads and a message is logged.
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
