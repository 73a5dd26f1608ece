/*
 * Base class for a seat's popup. Show fills the optional title and value texts, activates the
 * object and plays an optional start sound. Subclasses add their own animation and timing. Each
 * popup states which event type it handles, and the controller uses that to pick it.
 */
using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
using TMPro;
using UnityEngine;

namespace SolreTec.Common.GameComponents.GameEvent.Popup
{
    public abstract class APlayerPopup : MonoBehaviourTool
    {
        [SerializeField] protected TMP_Text tTitle;
        [SerializeField] protected TMP_Text tValue;
        [SerializeField] protected EGameEventType popupType;

        [SerializeField] private string _soundOnStart;

        public EGameEventType PopupType => popupType;

        public APlayerPopup()
        {
            AddDisable(ResetOnDisable);
        }

        public virtual void Show(string title, string value, int playerIndex)
        {
            if (tTitle != null)
            {
                tTitle.text = title;
            }

            if (tValue != null)
            {
                tValue.text = value;
            }

            // Activation happens before subclasses start their paths and animations on this
            // object.
            gameObject.SetActive(true);
            
            if (!string.IsNullOrEmpty(_soundOnStart))
            {
                Settings.Invoke("OnSoundManagerPlay", _soundOnStart);
            }
        }

        /// <summary>
        /// Registered as a disable hook in the constructor. It does nothing unless a subclass
        /// overrides it.
        /// </summary>
        public virtual void ResetOnDisable() { }
    }
}
