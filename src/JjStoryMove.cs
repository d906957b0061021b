/*
 * Slides the object right by speed units per second; it stops while time is paused.
 */
using TMPro;
using UnityEngine;

public class JjStoryMove : MonoBehaviour
{
    public float speed = 1f;

    void Update()
    {
        transform.position += Vector3.right * speed * Time.deltaTime;
    }
}
