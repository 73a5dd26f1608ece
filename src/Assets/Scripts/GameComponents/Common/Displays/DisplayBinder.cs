/*
 * Sends a camera to the display whose index a model field holds, at start and on each change event
 * of that field; the camera switches only when DisplayActivating accepts the index, and a warning
 * is logged otherwise.
 */
using org.ElvoMex.Core;
using static org.ElvoMex.Core.Settings;
using org.ElvoMex.Tools;
using UnityEngine;

namespace SolreTec.Common.Displays
{
    public class DisplayBinder : Binder
    {
        [SerializeField] private Camera _camera;
        [SerializeField] private string _field;
        
        protected override void BindOnStart()
        {
            base.BindOnStart();
            
            // The event name is built from the field, so a field named Screen makes this listen
            // for OnScreenChanged.
            AutoBind($"On{_field}Changed", OnValueChanged); 
            OnValueChanged();   // Первоначальная установка
        }
        
        private void OnValueChanged()
        {
            var displayIndex = Model.GetInt(_field, 0);
            
            if (DisplayActivating.Instance == null)
            {
                return;
            }
            
            if (DisplayActivating.Instance.ActivateDisplay(displayIndex))
            {
                _camera.targetDisplay = displayIndex;
            }
            else
            {
                Log.Warn($"Display index {displayIndex} is out of range. Available: {Display.displays.Length}");
            }
        }
    }
}
