/*
 * Active from Start; Run hides it when the time-freezing dialogue ends.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class JStorymove : MonoBehaviour
{
    private void Start()
    {
        gameObject.SetActive(true);
    }
    public void Run()
    {
        gameObject.SetActive(false);
    }
}
