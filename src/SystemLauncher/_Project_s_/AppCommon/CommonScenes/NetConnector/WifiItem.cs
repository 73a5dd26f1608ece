/*
 * One row of the Wi-Fi list. It shows a network's SSID and, when pressed, reports that network to
 * the state machine as OnClickWifi, which SNetSelectWifi handles. The row keeps the network it was
 * last given, so a press sends whatever SetData assigned most recently.
 */
using org.ElvoMex.Core;
using static org.ElvoMex.Core.Settings;
using org.ElvoMex.Tools.Lists;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

namespace SolreTec.Common.SystemSrc.CommonScenes.NetConnector
{
    /// <summary>
    /// Компонент обработки отображения элементов списка Wifi-сетей.
    /// </summary>
    public class WifiItem : MonoBehaviourTool, IPoolableItem<WiFiNetwork>, IPointerDownHandler
    {
        //---------------------------------------------------------------------
        // Поля интерфейса.
        //---------------------------------------------------------------------
        [SerializeField] private TMP_Text _wifiName;

        //---------------------------------------------------------------------
        // Внутренние переменные.
        //---------------------------------------------------------------------
        private WiFiNetwork _data;
        
        //---------------------------------------------------------------------
        // Свойства.
        //---------------------------------------------------------------------
        /// <inheritdoc/>
        public GameObject GameObject => gameObject;

        //---------------------------------------------------------------------
        #region IPoolableItem
        //---------------------------------------------------------------------
        public void SetData(WiFiNetwork data, int index)
        {
            // Overwritten on every call, so a reused row never reports a network it showed
            // earlier.
            _data = data;
            // Only the SSID is displayed. The strongest-first order of the rows comes from the
            // list the network states store.
            _wifiName.text = data.SSID;
        }

        //---------------------------------------------------------------------
        #endregion
        
        //---------------------------------------------------------------------
        #region IPointerDownHandler
        //---------------------------------------------------------------------
        public void OnPointerDown(PointerEventData eventData)
        {
            // Fires on pointer down, not on a full click, so selection happens as soon as the row
            // is pressed. The payload is the stored network object, not the label text.
            Settings.Fsm.Invoke("OnClickWifi", _data);
        }
        
        //---------------------------------------------------------------------
        #endregion
    }
}
