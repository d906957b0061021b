/*
 * Places its object at the fixed point (200, 2.4, 0) whenever StoryEnemyMove is called.
 */
using UnityEngine;

public class DdStoryMove : MonoBehaviour
{
    public void StoryEnemyMove()
    {
        this.transform.position = new Vector3(200, 2.4f, 0);
    }
}
