/*
 * Declares an empty component type on MonoBehaviourTool with no members of its own.
 */
using org.ElvoMex.Core;

namespace SolreTec.Plinko.Test
{
    public class PlinkoTest : MonoBehaviourTool
    {
    }
}
