using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement; // 씬 관리 네임스페이스 추가

/// <summary>
/// Player controller for one stage. It moves by transform, jumps by physics impulse, counts Ground
/// contacts for the jump gate, and shows the clear marker before advancing.
/// </summary>
public class move19 : MonoBehaviour
{
    private Rigidbody2D rb;
    public float moveSpeed;
    [SerializeField] private
    bool isGrounded;
    public Vector2 moveDir;
    [SerializeField] private float jumpForce = 20f;
    /// <summary>
    /// Number of Ground colliders touching now. Overlapping platforms each add one, so leaving one
    /// of them keeps the player grounded.
    /// </summary>
    public int groundContactCount = 0; // 접촉 중인 Ground 오브젝트 수
    [SerializeField] private GameObject _jump;
    [SerializeField] private GameObject _runE;
    [SerializeField] private GameObject _qstory;
    [SerializeField] private GameObject _qqstory;
    /// <summary>
    /// Hidden in Start and shown only on touching a Clear object. This must be assigned, or Start
    /// throws.
    /// </summary>
    [SerializeField] private GameObject target; // 클리어 표시용 오브젝트 (Inspector에서 할당)
    Animator animator;
    void Awake()
    {
        animator = GetComponent<Animator>();
        rb = GetComponent<Rigidbody2D>();
    }

    void Start()
    {
        // 게임 시작 시 target 비활성화
        target.SetActive(false);
    }

    void Update()
    {
        // Jumping needs isGrounded, which the contact count and trigger handler keep current.
        if (Keyboard.current.spaceKey.wasPressedThisFrame && isGrounded)
        {
            // Clearing velocity first makes every jump the same height. Without it, a downward
            // speed at the moment of the press would eat into the 20-unit impulse.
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
        // This uses the old Input Manager axis alongside the Input System. Facing follows it, and
        // an input of exactly 0 keeps the last facing.
        float horizontalInput = Input.GetAxis("Horizontal"); // -1 ~ 1 사이 값 반환

        // 왼쪽 이동 시
        if (horizontalInput < 0)
        {
            // Negative X scale mirrors the sprite. The magnitude 7 must match the scale the prefab
            // is built at.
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
        // Shift is read every physics step, so the run state and the RunE animator switch on the
        // step the key changes.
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
        // This moves the transform directly, not the Rigidbody velocity. In FixedUpdate, deltaTime
        // is the fixed step: running right at 15 with a 0.02 s step moves 0.3 units per step.
        transform.position += (Vector3)move * Time.deltaTime;
    }

    public void OnMove(InputValue value)
    {
        moveDir = value.Get<Vector2>();
        // Only X feeds the animator. It is called by PlayerInput's Move action.
        animator.SetFloat("moveX", moveDir.x);
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Ground"))
        {
            // 같은 태그(Ground) 오브젝트를 만나면 카운트 증가
            groundContactCount++;
            // OkJump fires only on the 0→1 transition, not on each extra platform touched.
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
            target.SetActive(true);

            // Every new contact with Clear starts another delayed load.
            StartCoroutine(LoadNextSceneAfterDelay(2f));
        }
    }
    IEnumerator LoadNextSceneAfterDelay(float delay)
    {
        yield return new WaitForSeconds(delay);
        LoadNextScene();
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
        // Entering any trigger not tagged Ground clears isGrounded while no Ground contact is
        // held; collision enter restores it when the count goes from 0 to 1.
        if (!collision.gameObject.CompareTag("Ground") && groundContactCount == 0)
        {
            isGrounded = false;
        }

        if (collision.gameObject.CompareTag("Story2"))
        {
            QqStory qstory = _qqstory.GetComponent<QqStory>();
            if (qstory != null)
            {
                qstory.OnStory();
                // The trigger object is destroyed only when the story component was found, so a
                // missing component leaves it in place to fire again.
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
