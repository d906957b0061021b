/*
 * Controls a player on a Rigidbody2D. Update reads the jump, scene and facing keys, and
 * FixedUpdate picks walk or run speed and shifts the transform by moveDir, which OnMove stores
 * from the input action. Ground collisions are counted so isGrounded and the Jump object's state
 * flip only on the first contact and the last exit. Dark-tagged zones toggle the Dark object on
 * entry and exit, while Story and Story2 zones call OnStory on their story object and are then
 * destroyed.
 */
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;

public class move5 : MonoBehaviour
{
    private Rigidbody2D rb;
    public float moveSpeed;

    [SerializeField]
    private bool isGrounded;
    public Vector2 moveDir;

    /// <summary>
    /// Count of Ground colliders touching now; standing across two platforms and leaving one drops
    /// it from 2 to 1, so the jump stays enabled.
    /// </summary>
    private int groundContactCount = 0;
    [SerializeField]
    private GameObject _jump;
    [SerializeField]
    private GameObject _runE;
    [SerializeField]
    private GameObject _dstory;
    [SerializeField]
    private GameObject _ddstory;
    [SerializeField]
    private GameObject _dark;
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
        // Zeroing velocity first makes each jump start from rest: with mass 1 and jumpForce 20 the
        // impulse leaves 20 units per second upward even while falling.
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
        // Facing uses the legacy Horizontal axis rather than moveDir; a value of exactly zero
        // leaves the last scale, so the sprite keeps facing its last direction.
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
        // _runE must be assigned, since GetComponent runs on it every physics step. Inside
        // FixedUpdate Time.deltaTime is the fixed step, so moveDir (1,0) at 7.5 with a 0.02 step
        // moves 0.15 units.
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

        transform.position += (Vector3)moveDir * moveSpeed * Time.deltaTime;
    }
    #endregion

    /// <summary>
    /// Called by name from player input; the direction persists until the next call, and its x also
    /// feeds the Animator's moveX.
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

    /// <summary>
    /// Clamping at zero keeps the count from going negative if an exit arrives without a counted
    /// enter; only reaching zero clears isGrounded and calls NoJump.
    /// </summary>
    private void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Ground"))
        {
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
        // Any trigger that is not tagged Ground clears isGrounded while no Ground contact is held,
        // so entering a Dark or Story zone while standing keeps the jump.
        if (collision.gameObject.CompareTag("Ground"))
        {
            isGrounded = true;
        }
        if (!collision.gameObject.CompareTag("Ground") && groundContactCount == 0)
        {
            isGrounded = false;
        }

        if (collision.gameObject.CompareTag("Dark"))
        {
            Dark Dark = _dark.GetComponent<Dark>();
            if (Dark != null)
            {
                Dark.OnDark();
            }
        }

        // A GameObject has one tag, so at most one of these branches runs; the zone is destroyed
        // only if the story component was found.
        if (collision.gameObject.CompareTag("Story"))
        {
            DStory DStory = _dstory.GetComponent<DStory>();
            if (DStory != null)
            {
                DStory.OnStory();

                Destroy(collision.gameObject);
            }
        }

        if (collision.gameObject.CompareTag("Story2"))
        {
            DdStory DdStory = _ddstory.GetComponent<DdStory>();
            if (DdStory != null)
            {
                DdStory.OnStory();

                Destroy(collision.gameObject);
            }
        }
    }

    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Dark"))
        {
            Dark Dark = _dark.GetComponent<Dark>();
            if (Dark != null)
            {
                Dark.OffDark();
            }
        }
    }
    #endregion

    #region  Scene
    /// <summary>
    /// With 4 scenes in build settings, index 3 gives 4, which is not below 4, so nothing loads and
    /// a message is logged.
    /// </summary>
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
        // At build index 0 this is -1, so nothing loads.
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
