/*
 * Drives a 2D character rightward at a set speed and reacts to what it touches. Danger collisions
 * call the game-over UI, Story2 collisions and Stop triggers open dialogue objects and remove what
 * was hit, and a StopZone trigger halts movement and the animation value.
 */
using UnityEngine;

public class Run : MonoBehaviour
{
    Rigidbody2D rb;
    public float speed = 5f;
    public Vector2 moveDir;
    Animator animator;
    public float a = 1.5f;

    [SerializeField] private GameObject _hhstory;
    [SerializeField] private GameObject _hhhstory;
    [SerializeField] private GameObject targetObject;

    void Awake()
    {
        animator = GetComponent<Animator>();
        rb = GetComponent<Rigidbody2D>();
    }
    private void FixedUpdate()
    {
        // Set every physics step to (speed, 0), so vertical velocity is reset to zero and any
        // velocity set elsewhere is overwritten.
        rb.linearVelocity = Vector2.right * speed;

        animator.SetFloat("moveX", a);
    }
    void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.gameObject.CompareTag ("Danger"))
        {
            GameOverUI.Instance.OnGameOver();
        }
        if (collision.gameObject.CompareTag("Story2"))
        {
            HhStory Hhstory_ = _hhstory.GetComponent<HhStory>();
            if (Hhstory_ != null)
            {
                Hhstory_.OnStory();
                Destroy(collision.gameObject);
                targetObject.transform.position = new Vector3(195f, -5.75f, 0f);
            }
        }
    }
    // 충돌했을 때
    private void OnTriggerEnter2D(Collider2D other)
    {
        // 상대 오브젝트의 태그가 "StopZone"이면
        if (other.CompareTag("StopZone"))
        {
            // 이 오브젝트를 멈춘다
            speed = 0f;
            // Nothing in this class sets speed or a back, so the stop lasts for the rest of the
            // object's life.
            a = 0f;
        }
        if (other.CompareTag("Stop"))
        {
            // 스토리에 접근한다
            HhhStory Hhhstory_ = _hhhstory.GetComponent<HhhStory>();
            if (Hhhstory_ != null)
            {
                Hhhstory_.OnStory(); // 스토리 재생
                Destroy(other.gameObject); // "Stop" 태그 오브젝트를 삭제한다.
            }
        }
    }
}
