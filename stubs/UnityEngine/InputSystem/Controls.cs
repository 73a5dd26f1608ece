// Stand-ins for UnityEngine.InputSystem.Controls: ButtonControl (pressed in one frame, released
// the frame after or as many frames later as it is held, as fed by Keyboard.Press and Hold),
// Vector2Control (a position) and TouchControl.
namespace UnityEngine.InputSystem.Controls
{
    public class ButtonControl : InputControl<float>
    {
        private int _pressFrame = int.MinValue;
        private int _releaseFrame = int.MinValue;

        public bool wasPressedThisFrame => Time.frameCount == _pressFrame;

        public bool wasReleasedThisFrame => Time.frameCount == _releaseFrame;

        public override float ReadValue() => wasPressedThisFrame ? 1f : 0f;

        internal void Press(int frames = 1)
        {
            _pressFrame = Time.frameCount + 1;
            _releaseFrame = _pressFrame + frames;
        }
    }

    public class Vector2Control : InputControl<Vector2>
    {
        public override Vector2 ReadValue() => Vector2.zero;
    }

    public class TouchControl : InputControl
    {
        public ButtonControl press { get; } = new ButtonControl();

        public Vector2Control position { get; } = new Vector2Control();
    }
}
