using UnityEngine;

/// <summary>
/// HUD jump marker: shown when the player lands, hidden when it leaves its last ground.
/// </summary>
public class Jump : MonoBehaviour
{
    public void OkJump()
    {
        gameObject.SetActive(true);
    }
    public void NoJump()
    {
        gameObject.SetActive(false);
    }
}
