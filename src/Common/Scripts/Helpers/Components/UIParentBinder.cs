/*
 * Moves a RectTransform between two parents whenever the boolean in the Model named by field
 * changes. After each move it can reapply a fixed size and anchored position and activate only the
 * parent that now holds the object.
 */
using org.ElvoMex.Core;
using UnityEngine;

namespace RocketGame.Tools
{
    public class UIParentBinder : Binder
    {
        public string field;
        public RectTransform obj;
        public RectTransform parentOn;
        public RectTransform parentOff;
        public Vector3 newSize;
        public Vector3 newAnchPos;
        public bool setNewSize = true;
        public bool setNewAnchPos = true;
        public bool disableInactiveParent = true;

        protected override void BindOnStart()
        {
            base.BindOnStart();
            // The event name is built from field; for example, field Sound binds to
            // OnSoundChanged.
            AutoBind("On" + field + "Changed", OnValueChanged);
        }

        public void OnValueChanged()
        {
            var isOn = Model.GetBool(field);
            // SetParent without a second argument keeps the world position, so the size and
            // anchored position below are reapplied relative to the new parent.
            obj.SetParent(isOn ? parentOn : parentOff);

            if (setNewSize)
            {
                obj.sizeDelta = newSize;
            }
            
            if (setNewAnchPos)
            {
                obj.anchoredPosition = newAnchPos;
            }

            // Both parents are set together, so exactly one of them ends up active.
            if (disableInactiveParent)
            {
                parentOn.gameObject.SetActive(isOn);
                parentOff.gameObject.SetActive(!isOn);
            }
        }
    }
}
