using UnityEngine;

/// <summary>
/// Darkness overlay that starts hidden; shown while the player is inside a Dark zone.
/// </summary>
public class Dark : MonoBehaviour
{
    public void Awake()
    {
        this.gameObject.SetActive(false);
    }

    public void OnDark()
    {
        this.gameObject.SetActive(true);
    }
    public void OffDark()
    {
        this.gameObject.SetActive(false);
    }
}
