/*
 * Hides itself in Start; OnEnd shows it when the scripted-effect dialogue ends.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class IiiStoryEnd : MonoBehaviour
{
    private void Start()
    {
        gameObject.SetActive(false);
    }
    public void OnEnd()
    {
        gameObject.SetActive(true);
    }
}
