// Stand-ins for the Input System's devices: Keyboard.current is a keyboard the host feeds with
// Keyboard.Press; there is no mouse and no touchscreen (Mouse.current and Touchscreen.current are
// null, which the callers check).
using System.Collections.Generic;
using UnityEngine.InputSystem.Controls;

namespace UnityEngine.InputSystem
{
    public class Keyboard : InputControl
    {
        private readonly Dictionary<Key, ButtonControl> _keys = new Dictionary<Key, ButtonControl>();

        public static Keyboard current { get; } = new Keyboard();

        public ButtonControl this[Key key]
        {
            get
            {
                lock (_keys)
                {
                    if (!_keys.TryGetValue(key, out var control))
                        _keys[key] = control = new ButtonControl();
                    return control;
                }
            }
        }

        /// <summary>Stand-in only, not Unity's API: the key is pressed during the next frame
        /// (wasPressedThisFrame) and released the frame after (wasReleasedThisFrame).</summary>
        public static void Press(Key key) => current[key].Press();

        /// <summary>Stand-in only: the key pressed in the next frame and released that many frames later.</summary>
        public static void Hold(Key key, int frames) => current[key].Press(frames);
    }

    public class Pointer : InputControl
    {
        public Vector2Control position { get; } = new Vector2Control();
    }

    public class Mouse : Pointer
    {
        public static Mouse current { get; private set; }

        public ButtonControl leftButton { get; } = new ButtonControl();

        public ButtonControl rightButton { get; } = new ButtonControl();
    }

    public class Touchscreen : Pointer
    {
        public static Touchscreen current { get; private set; }

        public TouchControl primaryTouch { get; } = new TouchControl();
    }
}
