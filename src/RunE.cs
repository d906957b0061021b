using UnityEngine;

/// <summary>
/// Run effect: shown while Shift is held, hidden while walking.
/// </summary>
public class RunE : MonoBehaviour
{
    public void Run()
    {
        gameObject.SetActive(true);
    }
    public void NoRun()
    {
        gameObject.SetActive(false);
    }
}
