/*
 * Stays active from Start until Die hides it, half a second into the later story sequence.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class IiiStoryMop : MonoBehaviour
{
    private void Start()
    {
        gameObject.SetActive(true);
    }
    public void Die()
    {
        gameObject.SetActive(false);
    }
}
