// A stand-in for the Unity engine, not the engine: the few TextMeshPro types that the game's
// scripts hold.
using UnityEngine;

namespace TMPro
{
    public class TextMeshProUGUI : MonoBehaviour
    {
        public string text;
        public Color color = Color.white;
    }

    public class TMP_Dropdown : MonoBehaviour
    {
        /// <summary>-1 when nothing is selected.</summary>
        public int value;
    }

    public abstract class TMP_InputValidator
    {
        public abstract char Validate(ref string text, ref int pos, char ch);
    }
}
