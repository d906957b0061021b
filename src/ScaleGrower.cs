/*
 * Grows the object forever, adding 0.005 to x and y scale every two seconds; starting from 1,
 * doubling takes 200 steps, or 400 seconds.
 */
using System.Collections;
using UnityEngine;

public class ScaleGrower : MonoBehaviour
{
    void Start()
    {

        StartCoroutine(GrowScale());
    }

    IEnumerator GrowScale()
    {
        while (true) // 무한 반복
        { 
            Vector3 scale = transform.localScale;
            scale.x += 0.005f;
            scale.y += 0.005f;
            transform.localScale = scale;
            yield return new WaitForSeconds(2f);
        }
    }

}
