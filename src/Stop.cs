/*
 * Pause panel that hides on load; StopGame shows it and DonStopGame hides it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Stop : MonoBehaviour
{
    public void Awake()
    {
        this.gameObject.SetActive(false);
    }


    public void StopGame()
    {
        this.gameObject.SetActive(true);
    }
    public void DonStopGame()
    {
        this.gameObject.SetActive(false);
    }
}
