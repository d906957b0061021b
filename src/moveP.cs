/*
 * Moves the object along its own right axis at moveSpeed units per second and destroys it on
 * touching a DaedZone-tagged collider.
 */
using UnityEngine;

public class moveP : MonoBehaviour
{
    public float moveSpeed = 3f;

    void Update()
    {
        transform.Translate(Vector3.right * moveSpeed * Time.deltaTime);
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("DaedZone"))
        {
            Destroy(gameObject);
        }
    }
}
