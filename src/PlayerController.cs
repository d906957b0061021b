/*
 * Records each frame whether the object moved more than about 0.03 units since the last frame
 * (squared distance over 0.001).
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    Vector2 lastPosition;
    bool isMoving;

    void Update()
    {
        Vector2 currentPosition = transform.position;
        isMoving = (currentPosition - lastPosition).sqrMagnitude > 0.001f;
        lastPosition = currentPosition;
    }

    public bool IsMoving()
    {
        return isMoving;
    }
}
