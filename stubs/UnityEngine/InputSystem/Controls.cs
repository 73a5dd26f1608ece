// Stand-ins for UnityEngine.InputSystem.Controls: ButtonControl (pressed for one frame, released
// the frame after, as fed by Keyboard.Press), Vector2Control (a position) and TouchControl.
namespace UnityEngine.InputSystem.Controls
{
    public class ButtonControl : InputControl<float>
    {
        private int _pressFrame = int.MinValue;

        public bool wasPressedThisFrame => Time.frameCount == _pressFrame;

        public bool wasReleasedThisFrame => Time.frameCount == _pressFrame + 1;

        public override float ReadValue() => wasPressedThisFrame ? 1f : 0f;

        internal void Press() => _pressFrame = Time.frameCount + 1;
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
