/*
 * Shows the listed objects by activating them when the path plays after its delay, and deactivates
 * them all at once on stop.
 */
using UnityEngine;

namespace org.ElvoMex.Tools.Anims.AnimCore {
    public class AxAnimGameObjects : AxAnimPath {
        [SerializeField] private GameObject[] _gameObjects;

        protected override void PlayAnim() {
            foreach (var gameObj in _gameObjects) {
                gameObj.SetActive(true);
            }
        }

        public override void Stop() {
            foreach (var gameObj in _gameObjects) {
                gameObj.SetActive(false);
            }
        }
    }
}
