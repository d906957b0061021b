/*
 * Hides itself in Start; OnE shows it and OffE hides it again one second later.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class IiiStoryE : MonoBehaviour
{
    private void Start()
    {
        gameObject.SetActive(false);
    }
    public void OnE()
    {
        gameObject.SetActive(true);
    }
    public void OffE()
    {
        gameObject.SetActive(false);
    }
}
