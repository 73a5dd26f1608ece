using UnityEngine;

namespace org.ElvoMex.Tools.Lists
{
    public interface IMoveableModule
    {
        // hard: jump to the position at once instead of moving there.
        void MoveTo(Vector3 position, bool hard, int index);
    }
}
