/*
 * Empty component in the piggy test namespace; it declares no members of its own, so any behaviour
 * it has comes from MonoBehaviourTool.
 */
using org.ElvoMex.Core;
using org.ElvoMex.Tools.Internal;
using org.ElvoMex.Tools.Json;
using SolreTec.Common.Device.Connection;
using SolreTec.Common.Internal;
using SolreTec.Common.Internal.LocalServer;
using SolreTec.Common.Internal.Middleware;
using SolreTec.Common.SingleGames;
using SolreTec.Common.Slots;
using SolreTec.Common.Utils;
using SolreTec.Internal.Proto.PriteVio;
using SolreTec.Internal.Proto.GalleNo;
using SolreTec.Slots.Slot;
using ZalmeNo.Internal.Proto.Stellar;
using ZentaVik.Internal.Proto;
using UniRx;
using UnityEngine;

namespace SolreTec.Piggy.Test
{
    public class PiggyTest : MonoBehaviourTool
    {
        
    }
}
