/*
 * Hides itself in Start; the story sequence calls OnE3 to show it and OffE3 to hide it 1.1 seconds
 * later.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class IiiStoryE3 : MonoBehaviour
{
    private void Start()
    {
        gameObject.SetActive(false);
    }
    public void OnE3()
    {
        gameObject.SetActive(true);
    }
    public void OffE3()
    {
        gameObject.SetActive(false);
    }
}
