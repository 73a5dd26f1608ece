/*
 * Plays a list of path animations one after another, with a fixed gap between them.
 */
using UnityEngine;

namespace org.ElvoMex.Tools.Anims.AnimCore {
    public class AxAnimListEnabler : AxAnimList<AxAnimPath> {
        [SerializeField] private float _animDelay = 0.2f;

        protected override void PlayAnim(AxAnimPath data) {
            data.Play();
        }

        /// <summary>
        /// After the base adds the item, a wait of _animDelay seconds is appended, so the next item
        /// follows after that gap.
        /// </summary>
        protected override void InsertAnimToPath(AxAnimPath data) {
            base.InsertAnimToPath(data);
            Path.Wait(_animDelay);
        }
    }
}
