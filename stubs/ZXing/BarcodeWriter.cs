// Stand-in for the Unity build of ZXing.Net's BarcodeWriter (a BarcodeWriter<Color32[]>, absent
// from the package's .NET build): the package encodes, and the matrix becomes black and white
// Color32 pixels, row by row.
using UnityEngine;
using ZXing.Common;
using ZXing.Rendering;

namespace ZXing
{
    public class BarcodeWriter : BarcodeWriter<Color32[]>
    {
        public BarcodeWriter()
        {
            Renderer = new Color32Renderer();
        }

        private sealed class Color32Renderer : IBarcodeRenderer<Color32[]>
        {
            public Color32[] Render(BitMatrix matrix, BarcodeFormat format, string content) => Render(matrix, format, content, null);

            public Color32[] Render(BitMatrix matrix, BarcodeFormat format, string content, EncodingOptions options)
            {
                var pixels = new Color32[matrix.Width * matrix.Height];
                for (var y = 0; y < matrix.Height; y++)
                {
                    for (var x = 0; x < matrix.Width; x++)
                        pixels[y * matrix.Width + x] = matrix[x, y] ? new Color32(0, 0, 0, 255) : new Color32(255, 255, 255, 255);
                }
                return pixels;
            }
        }
    }
}
