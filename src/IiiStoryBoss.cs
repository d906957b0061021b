/*
 * Starts hidden once Start runs; NewBoss shows it during the later story sequence.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class IiiStoryBoss : MonoBehaviour
{
    public void Start()
    {
        gameObject.SetActive(false);
    }
    public void NewBoss()
    {
        gameObject.SetActive(true);
    }
}
