using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;

/// <summary>
/// Stage controller with two story triggers, "Story" and "Story2", each bound to its own component.
/// </summary>
public class move3 : MonoBehaviour
{
    // 공통적으로 사용하는 변수들
    private Rigidbody2D rb;
    public float moveSpeed;
    [SerializeField] private
    bool isGrounded;
    public Vector2 moveDir;
    [SerializeField] private float jumpForce = 20f;
    private int groundContactCount = 0;
    [SerializeField] private GameObject _jump;
    [SerializeField] private GameObject _runE;
    [SerializeField] private GameObject _bstory;
    [SerializeField] private GameObject _bbstory;
    Animator animator;
    void Awake()
    {
        animator = GetComponent<Animator>();
        rb = GetComponent<Rigidbody2D>();
    }
    void Update()
    {
        if (Keyboard.current.spaceKey.wasPressedThisFrame && isGrounded)
        {
            // The jump is gated on isGrounded. Resetting velocity first keeps the jump height
            // fixed.
            rb.linearVelocity = Vector2.zero; // 속도 초기화
            rb.AddForce(Vector2.up * jumpForce, ForceMode2D.Impulse);
        }

        // 씬 관리 기능 (테스트용)
        if (Keyboard.current.rKey.wasPressedThisFrame) // R 키: 현재 씬 재시작
        {
            ResetScene();
        }
        if (Keyboard.current.nKey.wasPressedThisFrame) // N 키: 다음 씬 로드
        {
            LoadNextScene();
        }
        if (Keyboard.current.bKey.wasPressedThisFrame) // B 키: 이전 씬 로드
        {
            LoadPreviousScene();
        }
        // Facing uses the legacy horizontal axis. A value of 0 keeps the current facing.
        float horizontalInput = Input.GetAxis("Horizontal"); // -1 ~ 1 사이 값 반환

        // 왼쪽 이동 시
        if (horizontalInput < 0)
        {
            // The scale magnitude 7 must match the prefab, and the sign sets facing.
            transform.localScale = new Vector2(-7, 7);
        }
        // 오른쪽 이동 시
        else if (horizontalInput > 0)
        {
            transform.localScale = new Vector2(7, 7);
        }
    }

    void FixedUpdate()
    {
        // Speed is chosen each physics step: 15 while Shift is held, otherwise 7.5.
        if (Keyboard.current.shiftKey.isPressed)
        {
            moveSpeed = 15;
            RunE _runAnimator = _runE.GetComponent<RunE>();
            if (_runAnimator != null)
                _runAnimator.Run();
        }
        else
        {
            moveSpeed = 7.5f;
            RunE _runAnimator = _runE.GetComponent<RunE>();
            if (_runAnimator != null)
                _runAnimator.NoRun();
        }

        Vector2 move = (Vector2)moveDir * moveSpeed;
        // Movement bypasses the Rigidbody velocity. For example, 15 × 1 × 0.02 = 0.3 units per
        // step.
        transform.position += (Vector3)move * Time.deltaTime;
    }

    public void OnMove(InputValue value)
    {
        moveDir = value.Get<Vector2>();
        // The animator gets only the horizontal component.
        animator.SetFloat("moveX", moveDir.x);
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Ground"))
        {
            // 같은 태그(Ground) 오브젝트를 만나면 카운트 증가
            groundContactCount++;
            // The jump UI turns on only at the first Ground contact.
            if (groundContactCount == 1)
            {
                // 캐릭터가 Ground에 닿았을 때 실행할 코드
                isGrounded = true;

                // Jump 스크립트 연결
                Jump jumpScript = _jump.GetComponent<Jump>();
                if (jumpScript != null)
                    jumpScript.OkJump();
            }
        }
    }
    void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Ground"))
        {
            // 같은 태그(Ground) 오브젝트와 떨어질 때 카운트 감소
            groundContactCount = Mathf.Max(0, groundContactCount - 1);
            // The jump UI turns off only when no Ground contact remains.
            if (groundContactCount == 0)
            {
                // 캐릭터가 모든 Ground와 떨어졌을 때 실행할 코드
                isGrounded = false;

                // Jump 스크립트 연결
                Jump jumpScript = _jump.GetComponent<Jump>();
                if (jumpScript != null)
                    jumpScript.NoJump();
            }
        }


    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Ground 태그가 붙은 오브젝트에 들어왔을 때
        if (collision.gameObject.CompareTag("Ground"))
        {
            isGrounded = true;
        }
        // Entering any non-Ground trigger clears isGrounded while no Ground contact is held.
        if (!collision.gameObject.CompareTag("Ground") && groundContactCount == 0)
        {
            isGrounded = false;
        }


        if (collision.gameObject.CompareTag("Story"))
        {
            BStory bstory = _bstory.GetComponent<BStory>();
            if (bstory != null)
            {
                bstory.OnStory();
                // The trigger is destroyed after BStory runs, so it fires once. If the component
                // is missing, it stays and may fire again.
                Destroy(collision.gameObject);  //발판 없애기
            }
        }

        if (collision.gameObject.CompareTag("Story2"))
        {
            BBStory bbstory = _bbstory.GetComponent<BBStory>();
            if (bbstory != null)
            {
                bbstory.OnStory();
                // Same rule for Story2 with BBStory.
                Destroy(collision.gameObject);  //발판 없애기
            }
        }
    }

    // 다음 씬으로 넘어가는 메서드
    private void LoadNextScene()
    {
        int currentSceneIndex = SceneManager.GetActiveScene().buildIndex;
        int nextSceneIndex = currentSceneIndex + 1;

        // 다음 씬이 Build Settings에 등록되어 있는지 확인
        if (nextSceneIndex < SceneManager.sceneCountInBuildSettings)
        {
            SceneManager.LoadScene(nextSceneIndex); // 다음 씬 로드
        }
        else
        {
            Debug.Log("마지막 씬입니다.");
        }
    }
    // 이전 씬으로 넘어가는 메서드
    private void LoadPreviousScene()
    {
        int currentSceneIndex = SceneManager.GetActiveScene().buildIndex;
        int previousSceneIndex = currentSceneIndex - 1;

        // 이전 씬이 Build Settings에 등록되어 있는지 확인
        if (previousSceneIndex >= 0)
        {
            SceneManager.LoadScene(previousSceneIndex); // 이전 씬 로드
        }
        else
        {
            Debug.Log("첫 번째 씬입니다.");
        }
    }
    // 현재 씬을 재시작하는 메서드
    private void ResetScene()
    {
        int currentSceneIndex = SceneManager.GetActiveScene().buildIndex;
        SceneManager.LoadScene(currentSceneIndex); // 현재 씬 재시작
    }
}
