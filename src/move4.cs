using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;

/// <summary>
/// Stage controller with three story triggers, "Story", "Story2" and "Story3", each bound to its
/// own component.
/// </summary>
public class move4 : MonoBehaviour
{
    // 공통적으로 사용하는 변수들
    private Rigidbody2D rb;
    public float moveSpeed;
    [SerializeField] private
    bool isGrounded;
    public Vector2 moveDir;
    [SerializeField] private float jumpForce = 20f;
    public int groundContactCount = 0;
    [SerializeField] private GameObject _jump;
    [SerializeField] private GameObject _runE;
    [SerializeField] private GameObject _cstory;
    [SerializeField] private GameObject _ccstory;
    [SerializeField] private GameObject _cccstory;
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
            // Zeroing velocity before the impulse makes the jump height independent of prior
            // motion.
            rb.linearVelocity = Vector2.zero;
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
        // The legacy axis sets facing. A value of 0 leaves it unchanged.
        float horizontalInput = Input.GetAxis("Horizontal"); // -1 ~ 1 사이 값 반환

        // 왼쪽 이동 시
        if (horizontalInput < 0)
        {
            // The ±7 scale flips the sprite and must match the prefab scale.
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
        // Shift is polled per physics step, switching speed between 15 and 7.5 and telling the
        // RunE animator each step.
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
        // Position is moved directly. Walking gives 7.5 × 0.02 = 0.15 units per fixed step.
        transform.position += (Vector3)move * Time.deltaTime;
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
            // 같은 태그(Ground) 오브젝트를 만나면 카운트 증가
            groundContactCount++;
            // OkJump fires only when the count goes from 0 to 1.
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
            // NoJump fires only when the last Ground contact ends.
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
        // Any non-Ground trigger, including the three story ones, clears isGrounded while no
        // Ground contact is held.
        if (!collision.gameObject.CompareTag("Ground") && groundContactCount == 0)
        {
            isGrounded = false;
        }


        if (collision.gameObject.CompareTag("Story"))
        {
            CStory cstory = _cstory.GetComponent<CStory>();
            if (cstory != null)
            {
                cstory.OnStory();
                // The trigger is destroyed only after CStory runs, so it plays once.
                Destroy(collision.gameObject);  //발판 없애기
            }
        }

        if (collision.gameObject.CompareTag("Story2"))
        {
            CcStory ccstory = _ccstory.GetComponent<CcStory>();
            if (ccstory != null)
            {
                ccstory.OnStory();
                // Story2 maps to CcStory on its own object.
                Destroy(collision.gameObject);  //발판 없애기
            }
        }

        if (collision.gameObject.CompareTag("Story3"))
        {
            CccStory cccstory = _cccstory.GetComponent<CccStory>();
            if (cccstory != null)
            {
                cccstory.OnStory();
                // Story3 maps to CccStory. Each tag needs its own assigned object, or GetComponent
                // throws.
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
