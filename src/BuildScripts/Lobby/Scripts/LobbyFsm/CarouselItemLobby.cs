/*
 * Carousel item that shows one entry of the games list and sends it on when clicked.
 */
using static org.ElvoMex.Core.Settings;
using org.ElvoMex.Tools;
using org.ElvoMex.Tools.Carousel;
using static org.ElvoMex.Tools.GlobalModelFields;

namespace SolreTec.Lobby {
    public class CarouselItemLobby : CarouselItem {
        public LobbyGameInfoItem gameInfoItems;
        private int _index;

        public override int ElementIndex {
            get => _index;

            set {
                // Wraps any index into range: with 5 games, 7 becomes 2 and -1 becomes 4. With no
                // games, the modulo throws DivideByZeroException.
                _index = value % ElementCount;
                if (_index < 0)
                    _index += ElementCount;
                
                gameInfoItems.SetData(Services.GamesService.Games[_index].GameInfo.LobbyData);
            }
        }

        public override int ElementCount => Services.GamesService.Games.Count;

        public override void SetElementFloatIndex(float f) {
            gameInfoItems.ShowFaider(f);
        }

        public override void Click() {
            base.Click();
            // Passes the game at the current index to OnSelectGame handlers.
            Invoke("OnSelectGame", Services.GamesService.Games[_index]);
        }
    }
}
