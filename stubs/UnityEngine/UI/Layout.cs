// Stand-in for Unity's UI scaling, layout, scrolling and raycasting (no layout engine
// headless): the components keep the values set on them; the graphic raycaster hits nothing.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class CanvasScaler : UIBehaviour
    {
        [field: SerializeField]
        public Vector2 referenceResolution { get; set; } = new Vector2(800f, 600f);
    }

    public class GraphicRaycaster : BaseRaycaster
    {
        public override void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
        }
    }

    public class LayoutElement : UIBehaviour
    {
        [field: SerializeField]
        public float preferredWidth { get; set; } = -1f;
    }

    public class LayoutRebuilder
    {
        /// <summary>
        /// Does nothing; Unity recalculates this root's layout at once.
        /// </summary>
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot)
        {
        }
    }

    public class ScrollRect : UIBehaviour
    {
        public float verticalNormalizedPosition { get; set; }
    }
}
