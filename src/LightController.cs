using UnityEngine;

/// <summary>
/// Boss light: its light object shows while isOn is true and hides while it is false.
/// </summary>
public class LightController : MonoBehaviour
{
    public bool isOn;
    [SerializeField] private GameObject _light;

    void Update()
    {
        // 조명 켜기/끄기
        _light.SetActive(isOn);
    }
}
