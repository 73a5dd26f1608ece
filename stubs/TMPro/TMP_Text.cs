// Stand-in for TextMesh Pro's text component (nothing is drawn): it keeps its text, font size,
// material, gradient and auto-sizing flag; alpha is the colour's alpha, and the preferred size is
// worked out from the text length (half the font size a character, one font size a line). Not
// abstract here, so that the wiring can make blank ones.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    [Serializable]
    public struct VertexGradient
    {
        private readonly Color _topLeft;
        private readonly Color _topRight;
        private readonly Color _bottomLeft;
        private readonly Color _bottomRight;

        public VertexGradient(Color color0, Color color1, Color color2, Color color3)
        {
            _topLeft = color0;
            _topRight = color1;
            _bottomLeft = color2;
            _bottomRight = color3;
        }
    }

    public class TMP_Text : MaskableGraphic
    {
        [field: SerializeField]
        public string text { get; set; } = string.Empty;

        [field: SerializeField]
        public float fontSize { get; set; } = 36f;

        /// <summary>
        /// This only stores the value. TextMesh Pro's getter makes and returns a per-object copy of
        /// the shared material.
        /// </summary>
        [field: SerializeField]
        public Material fontMaterial { get; set; }

        [field: SerializeField]
        public VertexGradient colorGradient { get; set; }

        [field: SerializeField]
        public bool enableAutoSizing { get; set; }

        public float alpha
        {
            get => color.a;
            set
            {
                var c = color;
                c.a = value;
                color = c;
            }
        }

        public Vector2 GetPreferredValues(float width, float height)
        {
            var lines = (text ?? string.Empty).Split('\n');
            var longest = 0;
            foreach (var line in lines)
                longest = Math.Max(longest, line.Length);
            return new Vector2(longest * fontSize * 0.5f, lines.Length * fontSize);
        }
    }
}
