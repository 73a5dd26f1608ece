/*
 * Shows on an Image the sprite listed for the last client type passed to SetClientType, or a
 * default sprite when none is listed, and reapplies it each time the object is enabled.
 */
using System.Collections.Generic;
using System.Linq;
using SolreTec.Internal.Proto.GalleNo;
using UnityEngine;
using UnityEngine.UI;

namespace SolreTec.Common.GameComponents.Skin
{
    public class ImageClientTypeSkinned : MonoBehaviour
    {
        [SerializeField]
        private Image _icon;
        [SerializeField]
        private List<ClientTypeData<Sprite>> _items;
        [SerializeField]
        private Sprite _defaultSprite;

        /// <summary>
        /// Keeps its default value until SetClientType is first called, so an enable before that
        /// looks up that default.
        /// </summary>
        PClientType _lastClientType;

        void Awake()
        {
            if(!_icon)
            {
                _icon = GetComponent<Image>();
            }
        }

        void OnEnable()
        {
            RefreshThis();
        }

        void RefreshThis()
        {
            _icon.sprite = GetSprite(_lastClientType);
        }

        public void SetClientType(PClientType clientType)
        {
            _lastClientType = clientType;
            RefreshThis();
        }

        Sprite GetSprite(PClientType playerType)
        {
            // The first entry in list order wins, so later duplicates of a type are ignored.
            var data = _items.FirstOrDefault(c => c.Type == playerType);
            if (data != null)
            {
                return data.Data;
            }
            else
            {
                return _defaultSprite;
            }
        }
    }
}
