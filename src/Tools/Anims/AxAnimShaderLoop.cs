/*
 * Plays the shader animation, then marks its path to loop and adds a wait of the delay at its end.
 */
using UnityEngine;

namespace org.ElvoMex.Tools.Anims {
    public class AxAnimShaderLoop : AxAnimShader {
        [SerializeField] private float _delay;

        public override void Play() {
            base.Play();
            if (Path.Loop || Path == null) return;
            Path.Loop = true;
            Path?.Wait(_delay);
        }
    }
}
