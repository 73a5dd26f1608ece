/*
 * Renders text as a QR code into a Texture2D with ZXing, and sizes a RawImage to the largest
 * aspect-correct rectangle that fits its parent. GenerateQRCode writes into a reused texture when
 * its size matches. FitWithParent only reads the texture's dimensions.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using ZXing;
using ZXing.QrCode;
using ZXing.Common;
using UnityEngine.UI;

namespace SolreTec.Common.Tools
{
    /// <summary>
    /// from https://forum.unity.com/threads/easiest-c-method-to-generate-qr-code-texture-from-url-string.1008049/
    /// </summary>
    public class QrCodeUtils
    {
        public static Texture2D GenerateQRCode(string textForEncoding, 
            int width, int height, Texture2D reuse = null)
        {
            var encoded = new BarcodeWriter();
            encoded.Format = BarcodeFormat.QR_CODE;
            encoded.Options = new EncodingOptions
            {
                Width = width,
                Height = height,
                Margin = 0
            };
            // Encodes the text as UTF-8 so non-ASCII characters survive in the code.
            encoded.Options.Hints.Add(EncodeHintType.CHARACTER_SET, "UTF-8");

            var colors = encoded.Write(textForEncoding);
            
            var texture = reuse;
            if (texture == null || texture.width != width || texture.height != height)
            {
                texture = new Texture2D(width, height, TextureFormat.RGBA32, false, false);
                texture.wrapMode = TextureWrapMode.Clamp;
                texture.filterMode = FilterMode.Bilinear;
            }

            texture.SetPixels32(colors);
            // Keeps the texture readable so a later call can write into it again through reuse.
            texture.Apply(updateMipmaps: false, makeNoLongerReadable: false);

            return texture;
        }

        // https://forum.unity.com/threads/qr-code-generator-that-fits-with-its-parent-panel-based-on-size.1008645/
        public static Vector2 FitWithParent(RawImage image, float padding = 0f) 
        {
            // Both sizes stay 0 when there is no texture, so the image collapses to 0 by 0.
            float w = 0;
            float h = 0;
            RectTransform parentRT = image.transform.parent as RectTransform;
            RectTransform imageRT = image.GetComponent<RectTransform>(); 


            // check if there is something to do
            if(image.texture != null) {

                // Without a parent RectTransform, nothing is resized and the current sizeDelta is
                // returned.
                if(!parentRT) {
                    return imageRT.sizeDelta;
                }

            // add some padding if needed
                padding = 1 - padding;

                // The proportions of the image
                float ratio = image.texture.width / (float)image.texture.height;

                // the space we have to fit the image
                Rect bounds = new Rect(0, 0, parentRT.rect.width, parentRT.rect.height);

                // check if rotation (z) is 90 or -90
                if(Mathf.RoundToInt(imageRT.eulerAngles.z) % 180 == 90) {
                // flip bound x, y
                    bounds.size = new Vector2(bounds.height, bounds.width);
                }

                // calculate the scale 
                h = bounds.height * padding;
                // Fits height first, then width if needed. For example, a 200 by 300 parent, a
                // square texture and padding 0.1 give h 270 and w 270; that exceeds 180, so both
                // become 180.
                w = h * ratio;

                // if it doesn't fit, adjust scale
                if(w > bounds.width * padding) {
                    w = bounds.width * padding;
                    h = w / ratio;
                }
            }        
            imageRT.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, w);
            imageRT.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, h);

            // sizeDelta matches the set size only when the anchors do not stretch.
            return imageRT.sizeDelta;
        }
    }
}
