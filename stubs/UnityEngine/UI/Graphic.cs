// Stand-in for Unity's UI graphics (nothing is drawn): Graphic, MaskableGraphic, Image and
// RawImage keep their colour (white by default), material, sprite, fill and texture. Graphic and
// MaskableGraphic are not abstract here, so that the wiring and RequireComponent(typeof(Graphic))
// can make blank ones.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Graphic : UIBehaviour
    {
        [field: SerializeField]
        public Color color { get; set; } = Color.white;

        [field: SerializeField]
        public Material material { get; set; }

        public RectTransform rectTransform => transform as RectTransform;

        public void SetNativeSize()
        {
        }
    }

    public class MaskableGraphic : Graphic
    {
    }

    public class Image : MaskableGraphic
    {
        [SerializeField] private float _fillAmount = 1f;

        [field: SerializeField]
        public Sprite sprite { get; set; }

        public float fillAmount
        {
            get => _fillAmount;
            set => _fillAmount = Mathf.Clamp01(value);
        }
    }

    public class RawImage : MaskableGraphic
    {
        [field: SerializeField]
        public Texture texture { get; set; }
    }
}
