// Stand-in for Unity's Canvas and CanvasGroup (visual only): they keep the values set on them.
namespace UnityEngine
{
    public enum RenderMode
    {
        ScreenSpaceOverlay = 0
    }

    public sealed class Canvas : Behaviour
    {
        [field: SerializeField]
        public RenderMode renderMode { get; set; }

        [field: SerializeField]
        public bool overrideSorting { get; set; }

        [field: SerializeField]
        public int sortingOrder { get; set; }

        public Camera worldCamera { get; set; }

        public static void ForceUpdateCanvases()
        {
        }
    }

    public sealed class CanvasGroup : Behaviour
    {
        [field: SerializeField]
        public float alpha { get; set; } = 1f;
    }
}
