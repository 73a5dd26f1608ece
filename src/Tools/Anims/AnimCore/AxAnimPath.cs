/*
 * Base for one-shot animations: play replaces the path with a wait of the play delay followed by
 * the subclass's action, and with auto-stop on, a further wait then calls Stop.
 */
using UnityEngine;

namespace org.ElvoMex.Tools.Anims.AnimCore {
    public abstract class AxAnimPath : AxAnim {
        [SerializeField] private float _delayPlay;
        
        [Header("AutoStop")] 
        [SerializeField] private bool _autoStop;
        [SerializeField] private float _autoStopTime = 1f;
        protected abstract void PlayAnim();

        public override void Play() {
            Path = CPathCreate().Wait(_delayPlay).Action(PlayAnim);

            if (_autoStop) {
                Path.Wait(_autoStopTime).Action(Stop);
            }
        }

        public override void ResetThis() {
            Path = null;
        }
    }
}
