/*
 * Base for components that react to the model's "IsVerticalOrientation" flag. On bind start it
 * subscribes to the change event and applies the current value; after that, OnSetVertical or
 * OnSetHorizontal runs only when the flag actually changes.
 */
using org.ElvoMex.Core;
using UnityEngine;

namespace SolreTec.Orientation {
    public class AGameOrientationObject : Binder {
        protected bool IsVertical { get; private set; }
        
        protected override void BindOnStart() {
            base.BindOnStart();
            AutoBind<bool>("OnIsVerticalOrientationChanged", OnGameOrientationChanged);
            // Forced so the horizontal hook still runs at start when the flag is false, which
            // matches IsVertical's default.
            SetGameOrientation(Model.Get<bool>("IsVerticalOrientation", false), true);
        }
        
        private void OnGameOrientationChanged(bool isVertical) {
            SetGameOrientation(isVertical, false);
        }
        
        private void SetGameOrientation(bool isVertical, bool force) {
            if (!force && isVertical == IsVertical) return;
            IsVertical = isVertical;
            if (isVertical) OnSetVertical();
            else OnSetHorizontal();
        }
        
        protected virtual void OnSetHorizontal() { }
        protected virtual void OnSetVertical() { }
    }
}
