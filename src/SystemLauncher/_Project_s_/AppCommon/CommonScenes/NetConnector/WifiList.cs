using org.ElvoMex.Tools.Lists;

namespace SolreTec.Common.SystemSrc.CommonScenes.NetConnector
{
    /// <summary>
    /// Класс компонента списка Wifi-сетей.
    /// </summary>
    public class WifiList : ItemsListPoolReactive<WifiItem, WiFiNetwork>
    {
        protected override string Field => "WifiList";
    }
}
