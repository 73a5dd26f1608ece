/*
 * Turns a chosen keyboard key into a per-player device button event: each frame, a press or
 * release of _keyboardInput is raised on the model's event manager as _deviceInput with a pressed
 * flag of true or false.
 */
using SolreTec.Common.Device;
using SolreTec.Common.Tools.Indexing;
using UnityEngine;
using UnityEngine.InputSystem;

namespace SolreTec.Piggy.Tools.Indexing
{
    public class IndexedKeyboardDeviceKeyBinder : AIndexedBinder
    {
        [SerializeField] private Key              _keyboardInput;
        [SerializeField] private ECustomInputCode _deviceInput;

        public IndexedKeyboardDeviceKeyBinder()
        {
            AddUpdate(UpdateThis);
        }

        private void UpdateThis()
        {
            // Skipped for Index zero or below; with Index 2 the event name becomes OnP2DeviceBtn.
            if (Index <= 0) return;
            var keyboard = Keyboard.current;
            if (keyboard == null) return;
            if (keyboard[_keyboardInput].wasPressedThisFrame)
            {
                Model.EventManager.Invoke($"OnP{Index}DeviceBtn", _deviceInput, true);
            }

            if (keyboard[_keyboardInput].wasReleasedThisFrame)
            {
                Model.EventManager.Invoke($"OnP{Index}DeviceBtn", _deviceInput, false);
            }
        }
    }
}
