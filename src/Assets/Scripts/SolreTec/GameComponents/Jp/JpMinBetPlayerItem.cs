/*
 * Shows one pooled player icon in the min-bet panel: Id picks the player's colored sprite, and the
 * icon is shown only when Enable is true.
 */
using org.ElvoMex.Core;
using org.ElvoMex.Tools.Lists;
using SolreTec.Common.GameComponents.Colors;
using UnityEngine;
using UnityEngine.UI;

namespace SolreTec.GameComponents.Jp
{
    public class JpMinBetPlayerItem : MonoBehaviour, IPoolableItem<MinBetPlayerData>
    {
        [SerializeField] private GameObject _goIcon;
        [SerializeField] private Image _icon;
        [SerializeField] private PlayerColorSpriteCollection _iconCollection;

        public GameObject GameObject => gameObject;
        
        public void SetData(MinBetPlayerData data, int index)
        {
            _goIcon.SetActive(data.Enable);
            _icon.sprite = _iconCollection.GetSprite(data.Id);
        }
    }
}
