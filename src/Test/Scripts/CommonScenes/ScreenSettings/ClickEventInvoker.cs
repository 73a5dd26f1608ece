/*
 * Turns each pointer click on this object into an OnClickEvent on the shared event manager, the
 * same event name MainFsmScreenSettings binds.
 */
using org.ElvoMex.Core;
using UnityEngine;
using UnityEngine.EventSystems;

namespace SolreTec.Common.SystemSrc.CommonScenes.ScreenSettings
{
    public class ClickEventInvoker : MonoBehaviour, IPointerClickHandler
    {
        public void OnPointerClick(PointerEventData eventData)
        {
            Settings.Model.EventManager.Invoke("OnClickEvent");
        }
    }
}
