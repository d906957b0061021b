/*
 * Stone that floats until the player collides with it, then falls with gravityOnEnter as its
 * scale. It destroys any strong walls it hits, and hitting a Danger object destroys both.
 */
using UnityEngine;

public class UpStone : MonoBehaviour
{
    private Rigidbody2D rb;
    public float gravityOnEnter = 1.0f;

    private void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
        rb.gravityScale = 0f;
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            rb.gravityScale = gravityOnEnter;
        }
        if (collision.gameObject.CompareTag("strong walls"))
        {
            Destroy(collision.gameObject);
        }
        if (collision.gameObject.CompareTag("Danger"))
        {
            Destroy(collision.gameObject);
            Destroy(gameObject);
        }
    }
}
