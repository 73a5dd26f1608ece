/*
 * Adds nothing to Binder, because the class declares no members of its own.
 */
using org.ElvoMex.Core;

namespace SolreTec.Plinko.Views.TopWins
{
    public class TopWinDataController : Binder
    {
    }
}
