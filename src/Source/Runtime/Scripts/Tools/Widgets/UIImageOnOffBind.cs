/*
 * Shows one of two sprites on an Image according to a boolean model field, updating whenever that
 * field changes.
 */
using UnityEngine;
using UnityEngine.UI;
using org.ElvoMex.Core;

namespace org.ElvoMex.Tools.Runtime.Scripts.Tools.Binders
{
    public class UIImageOnOffBind : Binder
    {
        [SerializeField] private string _field;
        [SerializeField] private bool _default;
        [SerializeField] private Image _image;
        [SerializeField] private Sprite _on;
        [SerializeField] private Sprite _off;
     
        public UIImageOnOffBind()
        {
            AddStart(StartThis);
            AddDestroy(OnDestroyThis);
        }

        private void StartThis()
        {
            // Falls back to an Image on the same GameObject when none is assigned.
            if (_image == null)
            {
                _image = GetComponent<Image>();
            }
            
            // Binding and then applying once shows the current value before the first change
            // event.
            Model.EventManager.Bind(Constants.OnChanged(_field), OnChange);
            OnChange();
        }
        private void OnDestroyThis()
        {
            Model.EventManager.UnBind(Constants.OnChanged(_field), OnChange);
        }

        private void OnChange()
        {
            // When the field has no value, _default picks the sprite.
            _image.sprite = Model.GetBool(_field, _default) ? _on : _off;
        }
    }
}
