/*
 * Swaps an image between two sprites according to a per-player bool in the model, updating on that
 * field's change event.
 */
using System;

using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
using org.ElvoMex.Tools;

using SolreTec.Common.Tools.Indexing;
using SolreTec.Common.Utils;

using TMPro;

using UnityEngine;
using UnityEngine.UI;

namespace SolreTec.Piggy.Views.PlayerPanel
{
    public class PlayerSpriteModelControllerBool : AIndexedBinder
    {
        [SerializeField] private string _modelField;

        [Space][SerializeField] private Image _image;
        [SerializeField] private Sprite _spriteEnabled;
        [SerializeField] private Sprite _spriteDisabled;
        
        protected override void Bind()
        {
            Model.EventManager.Bind(CommonUtils.Event(Index, _modelField + "Changed"), UpdateSprite);

            // Called right after subscribing, so the sprite matches the current value without
            // waiting for a change.
            UpdateSprite();
        }

        protected override void Unbind()
        {
            Model.EventManager.UnBind(CommonUtils.Event(Index, _modelField + "Changed"), UpdateSprite);
        }

        private void UpdateSprite()
        {
            // A missing field reads as false and shows _spriteDisabled.
            bool v = Model.Get(CommonUtils.Field(Index, _modelField), false);
            _image.sprite = v ? _spriteEnabled : _spriteDisabled;
        }
    }
}
