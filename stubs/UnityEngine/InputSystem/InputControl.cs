// Stand-ins for the Input System's control bases, UnityEngine.InputSystem.InputControl and
// InputControl<TValue>.
namespace UnityEngine.InputSystem
{
    public abstract class InputControl
    {
    }

    public abstract class InputControl<TValue> : InputControl
    {
        public abstract TValue ReadValue();
    }
}
