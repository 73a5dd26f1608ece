using org.ElvoMex.Core;
using UnityEngine;

namespace org.ElvoMex.Tools.Texts
{
    // A component whose text is made from its Format: a translation key or a format string.
    public abstract class AHaveFormatField : Binder
    {
        [SerializeField] private string _format = "";

        protected string Format => _format;
    }
}
