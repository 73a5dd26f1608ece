// Stand-in for Unity's Selectable and Button: a button keeps its interactable state, and a
// pointer click on an active, interactable button invokes onClick's listeners.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour
    {
        [field: SerializeField]
        public bool interactable { get; set; } = true;
    }

    public class Button : Selectable, IPointerClickHandler
    {
        [field: SerializeField]
        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();

        public void OnPointerClick(PointerEventData eventData)
        {
            if (isActiveAndEnabled && interactable)
                onClick.Invoke();
        }

        [Serializable]
        public class ButtonClickedEvent : UnityEvent
        {
        }
    }
}
