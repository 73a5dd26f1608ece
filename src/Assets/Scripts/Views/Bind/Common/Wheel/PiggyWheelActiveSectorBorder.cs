/*
 * Flashes the active sector's border: ShowHighlight restarts the particles from a cleared state
 * and fades the canvas group in, holds, then fades it out on the inherited Path. ResetGraphics
 * stops both and hides the border.
 */
using Coffee.UIExtensions;
using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
using UnityEngine;

namespace SolreTec.Piggy.Views.Wheel
{
    public class PiggyWheelActiveSectorBorder : MonoBehaviourPath
    {
        [SerializeField]
        private CanvasGroup _borderCanvas;

        [SerializeField]
        private UIParticle _particles;

        private const float SHOW_HIDE_TIME = 0.2f;
        private const float SHOWING_TIME = 1f;
			
        public void ResetGraphics()
        {
            Path.StopPath();
            _particles.Stop();
            _borderCanvas.alpha = 0f;
        }

        public void ShowHighlight()
        {
            _borderCanvas.alpha = 0f;
            Path.StopPath();
            _particles.Clear();
            _particles.Play();
            // The nested calls chain on one Path: a 0.2 s fade from 0 to 1, a 1 s hold, then a 0.2
            // s fade back to 0, about 1.4 s in all.
            EasingPath.EasingLinear(
                EasingPath.EasingLinear(Path, SHOW_HIDE_TIME, 0, 1, progress => { _borderCanvas.alpha = progress; }).Wait(SHOWING_TIME),
                SHOW_HIDE_TIME, 1, 0,
                progress => { _borderCanvas.alpha = progress; });
        }
    }
}
