/*
 * Sets its object's position to the fixed point (200, 2.4, 0) each time StoryEnemyMove is called.
 */
using UnityEngine;

public class EStoryMove : MonoBehaviour
{
    public void StoryEnemyMove()
    {
        this.transform.position = new Vector3(200f,2.4f,0);
    }
}
