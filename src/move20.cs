using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement; // 씬 관리 네임스페이스 추가

/// <summary>
/// Final-stage controller. It is drawn at scale 10 with slower speeds, two ending triggers, and an
/// immediate load on Clear.
/// </summary>
public class move20 : MonoBehaviour
{
    private Rigidbody2D rb;
    public float moveSpeed;
    [SerializeField] private
    bool isGrounded;
    public Vector2 moveDir;
    [SerializeField] private float jumpForce = 20f;
    public int groundContactCount = 0; // 접촉 중인 Ground 오브젝트 수

    [SerializeField] private GameObject _jump;
    [SerializeField] private GameObject _runE;
    [SerializeField] private GameObject _Endstory;
    [SerializeField] private GameObject _Endstory2;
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
            // Zeroing velocity makes the impulse give the same jump height each time.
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
        float horizontalInput = Input.GetAxis("Horizontal"); // -1 ~ 1 사이 값 반환

        // 왼쪽 이동 시
        if (horizontalInput < 0)
        {
            // The ±10 scale mirrors the sprite and must match this stage's prefab scale.
            transform.localScale = new Vector2(-10, 10);
        }
        // 오른쪽 이동 시
        else if (horizontalInput > 0)
        {
            transform.localScale = new Vector2(10, 10);
        }
    }

    void FixedUpdate()
    {
        if (Keyboard.current.shiftKey.isPressed)
        {
            // Run and walk speeds here are 12 and 6. At a 0.02 s step, that is 0.24 and 0.12 units
            // per step.
            moveSpeed = 12;
            RunE _runAnimator = _runE.GetComponent<RunE>();
            if (_runAnimator != null)
                _runAnimator.Run();
        }
        else
        {
            moveSpeed = 6;
            RunE _runAnimator = _runE.GetComponent<RunE>();
            if (_runAnimator != null)
                _runAnimator.NoRun();
        }

        Vector2 move = (Vector2)moveDir * moveSpeed;
        transform.position += (Vector3)move * Time.deltaTime;
    }

    public void OnMove(InputValue value)
    {
        // Nothing is sent to the animator here, unlike the other stages.
        moveDir = value.Get<Vector2>();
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
        if (collision.gameObject.CompareTag("Clear"))
        {
            // Clear loads the next scene immediately, with no marker or delay. On the last scene,
            // this only logs.
            LoadNextScene();
        }
    }
    void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Ground"))
        {
            // 같은 태그(Ground) 오브젝트와 떨어질 때 카운트 감소
            groundContactCount = Mathf.Max(0, groundContactCount - 1);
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
        // A non-Ground trigger, including the story triggers, clears isGrounded while no Ground
        // contact is held.
        if (!collision.gameObject.CompareTag("Ground") && groundContactCount == 0)
        {
            isGrounded = false;
        }


        if (collision.gameObject.CompareTag("Story"))
        {
            End1 end1 = _Endstory.GetComponent<End1>();
            if (end1 != null)
            {
                end1.OnStory();
                // The trigger is destroyed only if End1 exists on _Endstory, so it plays once.
                Destroy(collision.gameObject);  //발판 없애기
            }
        }

        if (collision.gameObject.CompareTag("Story2"))
        {
            End2 end2 = _Endstory2.GetComponent<End2>();
            if (end2 != null)
            {
                end2.OnStory();
                // The same applies to Story2 with End2.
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
