/*
 * Hides itself in Start; OnE2 shows it after the first effect, and OffE2 hides it when the later
 * one begins.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class IiiStoryE2 : MonoBehaviour
{
    private void Start()
    {
        gameObject.SetActive(false);
    }
    public void OnE2()
    {
        gameObject.SetActive(true);
    }
    public void OffE2()
    {
        gameObject.SetActive(false);
    }
}
