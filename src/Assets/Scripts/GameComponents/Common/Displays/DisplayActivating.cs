/*
 * Keeps one scene-wide registry of displays in use. ActivateDisplay switches a physical display on
 * and removes any black cover camera from it, while DeactivateDisplay hides a previously used
 * display by rendering a black camera to it instead. The first instance claims the static Instance
 * and later ones remove themselves.
 */
using System.Collections.Generic;
using System.Linq;
using org.ElvoMex.Core;
using static org.ElvoMex.Core.Settings;
using org.ElvoMex.Tools;
using UnityEngine;

namespace SolreTec.Common.Displays
{
    public class DisplayActivating : MonoBehaviourTool
    {
        [SerializeField] private Camera _blackCamera;

        public static DisplayActivating Instance;
        
        /// <summary>
        /// Maps display index to the black camera covering it, or null when the display is showing
        /// content; display 0 is registered from the start.
        /// </summary>
        private Dictionary<int, Camera> _usedDisplays = new Dictionary<int, Camera>
        {
            {0, null},
        };

        /// <summary>
        /// Hooks AwakeThis and DestroyThis into the base class's awake and destroy steps.
        /// </summary>
        public DisplayActivating()
        {
            AddAwake(AwakeThis);
            AddDestroy(DestroyThis);
        }

        private void AwakeThis()
        {
            if (Instance == null)
            {
                Instance = this;
            }
            else
            {
                // Destroy(this) removes only this component, leaving its GameObject in place.
                Destroy(this);
            }
        }

        private void DestroyThis()
        {
            if (Instance == this)
            {
                Instance = null;
            }
        }
        
        public bool ActivateDisplay(int index)
        {
            if (index < 0 || index >= Display.displays.Length)
            {
                return false;
            }
            
            _usedDisplays.TryAdd(index, null);

            if (_usedDisplays[index] != null)
            {
                Log.Info($"Destroy deactivate cam {index}");
                Destroy(_usedDisplays[index].gameObject);
                _usedDisplays[index] = null;
            }
            
            // Unity offers no call to turn a display off again, which is why deactivation covers
            // it with a black camera rather than reversing this.
            if (!Display.displays[index].active)
            {
                Log.Info($"Activate display {index}");
                Display.displays[index].Activate();
            }

            return true;
        }

        public void DeactivateDisplay(int index)
        {
            if (!_usedDisplays.ContainsKey(index))
            {
                return;
            }
            
            if (_usedDisplays[index] == null)
            {
                Log.Info($"Deactivate display {index}");
                _usedDisplays[index] = Instantiate(_blackCamera);
                _usedDisplays[index].gameObject.SetActive(true);
                _usedDisplays[index].targetDisplay = index;
            }
        }

        public List<int> GetUsedDisplays()
        {
            return _usedDisplays.Keys.ToList();
        }
    }

}
