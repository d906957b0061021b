/*
 * Trap that hangs with zero gravity until a Player-tagged collider enters its trigger, then falls
 * with gravityOnEnter as its scale.
 */
using UnityEngine;

public class Uptrap : MonoBehaviour
{
    private Rigidbody2D rb;
    public float gravityOnEnter = 1.0f;

    private void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
        rb.gravityScale = 0f;
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            rb.gravityScale = gravityOnEnter;
        }
    }
}
