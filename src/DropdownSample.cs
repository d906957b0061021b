/*
 * On a button click, writes both dropdowns' selected indices into a text label, or an error
 * message when the placeholder dropdown's value is -1 or lower; only that dropdown is checked.
 */
using UnityEngine;
using TMPro;

public class DropdownSample : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI text;
    [SerializeField] private TMP_Dropdown dropdownWithoutPlaceholder;
    [SerializeField] private TMP_Dropdown dropdownWithPlaceholder;

    public void OnButtonClick()
    {
        text.text = dropdownWithPlaceholder.value > -1
            ? "Selected values:\n"
                + dropdownWithoutPlaceholder.value.ToString()
                + " - "
                + dropdownWithPlaceholder.value.ToString()
            : "Error: Please make a selection";
    }
}
