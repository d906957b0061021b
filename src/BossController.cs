/*
 * Pushes a physics body rightward at a speed picked from three presets and handles what it hits:
 * objects not tagged Player are destroyed, and touching the Player calls the game-over handler.
 */
using UnityEngine;

public class BossController : MonoBehaviour
{
    Rigidbody2D rb;
    float speed;
    void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
        gameObject.SetActive(true);
    }

    public void OffBoss()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Speed stays 0 until this runs, so the boss stands still; a value outside the three cases
    /// keeps the old speed.
    /// </summary>
    public void SetSpeed(BossSpeed level)
    {
        switch (level)
        {
            case BossSpeed.Slow:
                speed = 1f;
                break;
            case BossSpeed.Normal:
                speed = 2f;
                break;
            case BossSpeed.Fast:
                speed = 40f;
                break;
        }
    }

    void FixedUpdate()
    {
        rb.linearVelocity = Vector2.right * speed;
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (!collision.gameObject.CompareTag("Player"))
        {
            Destroy(collision.gameObject);
        }
        if (collision.gameObject.CompareTag("Player"))
        {
            GameOverUI.Instance.OnGameOver();
        }
    }
}
