// A stand-in for the Unity engine, not the engine: the Input System's keyboard and PlayerInput's
// values, pressed and sent by the host.
namespace UnityEngine.InputSystem
{
    public class Keyboard
    {
        public static Keyboard current { get; internal set; } = new Keyboard();

        public readonly KeyControl spaceKey = new KeyControl();
        public readonly KeyControl rKey = new KeyControl();
        public readonly KeyControl nKey = new KeyControl();
        public readonly KeyControl bKey = new KeyControl();
        public readonly KeyControl shiftKey = new KeyControl();

        internal void NextFrame()
        {
            foreach (KeyControl key in new[] { spaceKey, rKey, nKey, bKey, shiftKey })
            {
                key.wasPressedThisFrame = key.pressedSinceLastFrame;
                key.pressedSinceLastFrame = false;
            }
        }
    }

    public class KeyControl
    {
        internal bool pressedSinceLastFrame;

        public bool isPressed { get; private set; }

        /// <summary>True in the one frame after the host pressed the key.</summary>
        public bool wasPressedThisFrame { get; internal set; }

        /// <summary>Host side: the player presses the key and holds it.</summary>
        public void Press()
        {
            isPressed = true;
            pressedSinceLastFrame = true;
        }

        /// <summary>Host side: the player lets the key go.</summary>
        public void Release() => isPressed = false;
    }

    public class InputValue
    {
        readonly object value;

        /// <summary>Host side: what PlayerInput sends with an action.</summary>
        public InputValue(object value) => this.value = value;

        public T Get<T>() where T : struct => (T)value;
    }
}
