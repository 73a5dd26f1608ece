// Stand-in for Unity's Renderer, SpriteRenderer and TrailRenderer (visual only): they keep their
// material, sprite, colour and enabled state.
namespace UnityEngine
{
    public class Renderer : Component
    {
        [field: SerializeField]
        public bool enabled { get; set; } = true;

        [field: SerializeField]
        public Material sharedMaterial { get; set; }

        public Material material
        {
            get => sharedMaterial;
            set => sharedMaterial = value;
        }
    }

    public sealed class SpriteRenderer : Renderer
    {
        [field: SerializeField]
        public Sprite sprite { get; set; }

        [field: SerializeField]
        public Color color { get; set; } = Color.white;
    }

    public sealed class TrailRenderer : Renderer
    {
        public void Clear()
        {
        }
    }
}
