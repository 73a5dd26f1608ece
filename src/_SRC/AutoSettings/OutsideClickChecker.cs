/*
 * Reports whether a left mouse or primary touch press that began this frame landed outside a UI
 * container. IsOutsideClick checks for a fresh press, reads its screen position and raycasts it
 * through one GraphicRaycaster. Any hit inside the container's hierarchy makes the click count as
 * inside. It relies on wasPressedThisFrame, so it must be polled every frame.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.InputSystem;

namespace SolreTec.RocketGameWL.AutoSettings
{
    public class OutsideClickChecker
    {
        RectTransform _container;
        GraphicRaycaster _raycaster;

        /// <summary>
        /// Reused and cleared before each raycast, so a click does not need a new list.
        /// </summary>
        readonly List<RaycastResult> _results = new List<RaycastResult>();

        private bool WasClickByMouse => Mouse.current != null && Mouse.current.leftButton.wasPressedThisFrame;
        private bool WasClickByTouch => Touchscreen.current != null && Touchscreen.current.primaryTouch.press.wasPressedThisFrame;

        //------------------------------------------------------------------------------------------------------------//

        public OutsideClickChecker(RectTransform container, GraphicRaycaster raycaster)
        {
            _container = container;
            _raycaster = raycaster;
        }

        //------------------------------------------------------------------------------------------------------------//

        public bool IsOutsideClick()
        {
            if (!IsClickThisFrame())
                return false;

            var screenPos = GetPointerPosition();
            return HandleClick(screenPos);
        }

        bool IsClickThisFrame()
        {
            if (WasClickByMouse)
                return true;

            if (WasClickByTouch)
                return true;

            return false;
        }

        Vector2 GetPointerPosition()
        {
            // Mouse wins if both pressed this frame; the zero fallback is not reached once
            // IsClickThisFrame has returned true.
            if (WasClickByMouse)
                return Mouse.current.position.ReadValue();
            else if (WasClickByTouch)
                return Touchscreen.current.primaryTouch.position.ReadValue();
            return Vector2.zero;
        }

        //------------------------------------------------------------------------------------------------------------//

        bool HandleClick(Vector2 screenPos)
        {
            PointerEventData eventData = new PointerEventData(EventSystem.current)
            {
                position = screenPos
            };

            _results.Clear();
            _raycaster.Raycast(eventData, _results);

            // IsChildOf is also true for the container itself. An empty result list, such as a
            // click on bare screen or on a graphic under another raycaster, falls through and
            // reports outside.
            foreach (var hit in _results)
            {
                // если хоть один результат попал *внутрь* container — клик НЕ за его пределами
                if (hit.gameObject.transform.IsChildOf(_container))
                    return false;
            }

            // если никто из результатов не в нашем container-дереве — клик снаружи
            return true;
        }
        //------------------------------------------------------------------------------------------------------------//
    }
}
