/*
 * Slides the object left from where it started and back again, reaching moveDistance units away at
 * speed moveSpeed.
 */
using UnityEngine;

public class ObjMove : MonoBehaviour
{
    public float moveDistance = 3f;
    public float moveSpeed = 2f;

    private Vector3 startPosition;

    void Start()
    {
        startPosition = transform.position;
    }

    void Update()
    {
        float offset = Mathf.PingPong(Time.time * moveSpeed, moveDistance);

        transform.position = startPosition + Vector3.left * offset;
    }
}
