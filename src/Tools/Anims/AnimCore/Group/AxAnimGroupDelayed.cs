/*
 * Starts or stops a group of animations in order, with a fixed delay between each one, while reset
 * acts on all of them at once.
 */
using UnityEngine;

namespace org.ElvoMex.Tools.Anims.AnimCore.Group {
    public class AxAnimGroupDelayed : AxAnimGroup {
        [SerializeField] private float delayStart;
        [SerializeField] private float delayStop;

        public override void Play() {
            Path = CPathCreate();
            foreach (var anim in Anims) {
                // Anim i starts at i × delayStart. For example, three anims with delayStart 0.1
                // start at 0, 0.1 and 0.2 seconds. Each lambda captures its own loop variable.
                Path.Action(() => anim.Play()).Wait(delayStart);
            }
        }

        public override void Stop() {
            // Stop builds a fresh path, replacing the Play sequence in Path.
            Path = CPathCreate();
            foreach (var anim in Anims) {
                Path.Action(() => anim.Stop()).Wait(delayStop);
            }
        }

        public override void ResetThis() {
            // Reset bypasses the path, so every child is reset immediately.
            foreach (var anim in Anims) {
                anim.ResetThis();
            }
        }
    }
}
