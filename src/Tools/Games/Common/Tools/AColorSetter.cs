/*
 * Lets a module read and write a color without knowing the renderer type.
 */
using UnityEngine;

namespace org.ElvoMex.Tools.Games.Common.Tools
{

    public abstract class AColorSetter : MonoBehaviour
    {
        public abstract Color GetColor();

        public abstract Color SetColor(Color color);
    }
}
