/*
 * Carousel that shows the games GamesService offers. When the PlayersDevices list changes, it
 * rebuilds the available games and then refreshes the item indexes, so items re-read the updated
 * list. The subscription lasts from start to destroy.
 */
using System.Collections.Generic;
using static org.ElvoMex.Core.Settings;
using org.ElvoMex.Tools;
using org.ElvoMex.Tools.Anims.AnimCore;
using org.ElvoMex.Tools.Carousel;
using static org.ElvoMex.Tools.GlobalModelFields;
using UnityEngine;

namespace SolreTec.Lobby {
    public class CarouselLobby : Carousel {
        /// <summary>
        /// When set, clicks are swallowed and no item is selected.
        /// </summary>
        [SerializeField] private bool _blockClick;
        [SerializeField] private AxAnim _iconAnim;

        public override int ElementCount => Services.GamesService.Games.Count;

        /// <summary>
        /// Collects every instantiated lobby item; items of other types are skipped.
        /// </summary>
        private List<CarouselItemLobby> _itemsLobby = new();

        public CarouselLobby() {
            AddStart(SubscribeOnStart);
            AddDestroy(UnsubscribeOnDestroy);
        }

        private void SubscribeOnStart() {
            GlobalModel.EventManager.Bind(Constants.OnChanged("PlayersDevices"), OnActiveDevicesChanged);
            // Called once directly so the list reflects devices connected before subscribing.
            OnActiveDevicesChanged();
        }

        private void UnsubscribeOnDestroy() {
            GlobalModel.EventManager.UnBind(Constants.OnChanged("PlayersDevices"), OnActiveDevicesChanged);
        }

        private void OnActiveDevicesChanged() {
            // The player count can hide games with a player limit, so the list is rebuilt before
            // indexes refresh.
            Services.GamesService.UpdateGamesOnChange();
            UpdateIndexes();
        }

        public override void Init() {
            base.Init();
            SetBgAnim(true, 0);
        }

        protected override void InstantiateProtoInit(CarouselItem item) {
            base.InstantiateProtoInit(item);
            if (item is not CarouselItemLobby itemLobby)
                return;
            
            _itemsLobby.Add(itemLobby);
        }

        public void SetBgAnim(bool hard, int next) {
            bool isEmpty = Items[Count + next] is not CarouselItemLobby;
        }

        public override void Next() {
            base.Next();
            // Both directions play the same icon animation after moving.
            _iconAnim.Play();
            SetBgAnim(false, 1);
        }

        public override void Prev() {
            base.Prev();
            _iconAnim.Play();
            SetBgAnim(false, -1);
        }

        public override void Click() {
            if (!_blockClick)
                base.Click();
        }
    }
}
