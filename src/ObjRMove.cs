/*
 * Slides the object right from its Awake position and back, timed from scene load so each load
 * restarts the swing at zero.
 */
using UnityEngine;

public class ObjRMove : MonoBehaviour
{
    public float moveDistance = 3f;
    public float moveSpeed = 2f;

    private Vector3 startPosition;

    void Awake()
    {
        startPosition = transform.position;
    }

    void Update()
    {
        float offset = Mathf.PingPong(Time.timeSinceLevelLoad * moveSpeed, moveDistance);

        transform.position = startPosition + Vector3.right * offset;
    }
}
