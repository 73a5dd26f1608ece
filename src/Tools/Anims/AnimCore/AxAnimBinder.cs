/*
 * Connects named binder fields to an animation's play, stop and reset calls. At start each
 * non-empty field name is bound to a handler, and each handler forwards to the animation only
 * while this object is itself active, unless the ignore flag lets it through.
 */
using org.ElvoMex.Core;
using UnityEngine;

namespace org.ElvoMex.Tools.Anims.AnimCore {
    public class AxAnimBinder : Binder {
        [SerializeField] private AxAnim _anim;
        [SerializeField] private string _fieldPlay = "AnimPlay";
        [SerializeField] private string _fieldStop = "AnimStop";
        [SerializeField] private string _fieldReset = "AnimReset";
        [SerializeField] private bool _ignoreObjDisable;

        protected override void BindOnStart() {
            base.BindOnStart();
            // An empty name skips that binding, so a field can be switched off from the inspector.
            if (!string.IsNullOrEmpty(_fieldPlay))
                AutoBind(_fieldPlay, OnPlay);
            if (!string.IsNullOrEmpty(_fieldStop))
                AutoBind(_fieldStop, OnStop);
            if (!string.IsNullOrEmpty(_fieldReset))
                AutoBind(_fieldReset, OnReset);
        }

        private void OnPlay() {
            if (!gameObject.activeSelf && !_ignoreObjDisable)
                return;
            _anim.Play();
        }

        private void OnStop() {
            if (!gameObject.activeSelf && !_ignoreObjDisable) return;
            _anim.Stop();
        }

        private void OnReset() {
            if (!gameObject.activeSelf && !_ignoreObjDisable) return;
            _anim.ResetThis();
        }
    }
}
