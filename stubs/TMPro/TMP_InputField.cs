// Stand-in for TextMesh Pro's input field (no typing headless): it keeps its text.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_InputField : Selectable
    {
        /// <summary>
        /// Setting text here raises no onValueChanged, unlike TextMesh Pro's setter, which raises
        /// it.
        /// </summary>
        [field: SerializeField]
        public string text { get; set; } = string.Empty;
    }
}
