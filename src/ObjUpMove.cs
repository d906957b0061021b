/*
 * Bobs the object up to moveDistance above its start and back down, with the offset taken from
 * Time.time by Mathf.PingPong.
 */
using UnityEngine;

public class ObjUpMove : MonoBehaviour
{
    public float moveDistance = 2f;
    public float moveSpeed = 3f;

    private Vector3 startPosition;

    void Start()
    {
        startPosition = transform.position;
    }

    void Update()
    {
        float offset = Mathf.PingPong(Time.time * moveSpeed, moveDistance);

        transform.position = startPosition + Vector3.up * offset;
    }
}
