// Stand-in for Unity's textures and sprites (visual only): they keep their sizes and settings.
namespace UnityEngine
{
    /// <summary>
    /// Texture2D keeps only its size: pixel data and its format, mip and linear arguments are
    /// dropped, and Sprite.Create ignores the pivot, unlike Unity.
    /// </summary>
    public enum TextureFormat
    {
        RGBA32 = 4
    }

    public enum FilterMode
    {
        Bilinear = 1
    }

    public enum TextureWrapMode
    {
        Clamp = 1
    }

    public class Texture : Object
    {
        private protected Texture()
        {
        }

        public int width { get; private protected set; }

        public int height { get; private protected set; }

        public FilterMode filterMode { get; set; }

        public TextureWrapMode wrapMode { get; set; }
    }

    public sealed class Texture2D : Texture
    {
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain, bool linear)
        {
            this.width = width;
            this.height = height;
        }

        public void SetPixels32(Color32[] colors)
        {
        }

        public void Apply(bool updateMipmaps, bool makeNoLongerReadable)
        {
        }
    }

    // A blank sprite (made by the wiring) is 100 x 100 pixels at 100 pixels per unit.
    public sealed class Sprite : Object
    {
        private Sprite()
        {
        }

        public Texture2D texture { get; private set; }

        public Rect rect { get; private set; } = new Rect(0f, 0f, 100f, 100f);

        public float pixelsPerUnit { get; private set; } = 100f;

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, rect = rect };
        }
    }
}
