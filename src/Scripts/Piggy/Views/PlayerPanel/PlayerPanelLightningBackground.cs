/*
 * Drives the lit look of the lightning bar background from the model's EnergyVisual value for this
 * Index. On each EnergyVisualChanged event and on each enable, it reads the value and compares it
 * with the previous reading kept in _wasEnergy. Only when the value crosses
 * PlayerPanelLightning.VISUAL_FULL_ENERGY, in either direction, does it start a tween on Path. It
 * uses the same threshold and SHOW_FULL_LIGHT_TIME as PlayerPanelLightning, so both layers of the
 * bar change over the same span. Bind itself takes no initial reading.
 */
using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
using org.ElvoMex.Core.Utils;
using SolreTec.Common.Tools.Indexing;
using UnityEngine;
using UnityEngine.UI;

namespace SolreTec.Piggy.Views.PlayerPanel
{
    /// <summary>
    /// Представление фона линии заполнения лайтнинг в верхней панели игрока.
    /// 
    /// ВАЖНО ДЛЯ ДИЗАЙНЕРА - АНИМАЦИИ:
    /// - Добавьте этот компонент на префаб фона линии заполнения лайтнинга
    /// - Свяжите _backgroundShadowImage с изображением тени фона (Image компонент)
    /// - Свяжите _backgroundLightImage с изображением подсветки фона (Image компонент)
    /// - Свяжите _backgroundImageLit с изображением яркого фона (Image компонент)
    /// </summary>
    public class PlayerPanelLightningBackground : AIndexedBinder
    {
        [SerializeField] private Image _backgroundShadowImage;
        [SerializeField] private Image _backgroundLightImage;
        [SerializeField] private Image _backgroundImageLit;
        
        /// <summary>
        /// Starts at 0, so a first reading at or above 90 counts as an upward crossing and lights
        /// the background.
        /// </summary>
        private float _wasEnergy;
        private readonly Vector3 BACK_LIGHT_START_SCALE = Vector3.zero;
        private readonly Vector3 BACK_LIGHT_END_SCALE = Vector3.one;

        public PlayerPanelLightningBackground()
        {
            // Awake puts the images in the unlit state (shadow opaque, light scaled to zero, lit
            // image transparent), which matches the starting _wasEnergy of 0.
            AddAwake(ResetVisuals);
            AddEnable(EnableThis);
        }

        private void EnableThis()
        {
            // Re-reads the value on enable, so a crossing that happened while this component was
            // disabled is still applied.
            OnEnergyVisualChanged();
        }

        private void ResetVisuals()
        {
            _backgroundShadowImage.color = _backgroundShadowImage.color.SetA(1);
            _backgroundLightImage.transform.localScale = BACK_LIGHT_START_SCALE;
            _backgroundImageLit.color = _backgroundImageLit.color.SetA(0);
        }

        protected override void Bind()
        {
            // Привязываем обновление энергии
            Model.EventManager.Bind(CommonUtils.Event(Index, "EnergyVisualChanged"), OnEnergyVisualChanged);

            base.Bind();
        }

        protected override void Unbind()
        {
            Path.StopPath();
            Model.EventManager.UnBind(CommonUtils.Event(Index, "EnergyVisualChanged"), OnEnergyVisualChanged);

            base.Unbind();
        }

        private void OnEnergyVisualChanged()
        {
            float visual = Model.GetFloat(CommonUtils.Field(Index, "EnergyVisual"), 0);

            // Проверяем переход через порог 90 Visual для показа/скрытия полного света
            CheckNeedShowFullImage(visual, _wasEnergy);
            // Stored after the check so that the next event compares against this reading.
            _wasEnergy = visual;
        }

        private void CheckNeedShowFullImage(float currentProgress, float wasProgress)
        {
            // Uses >=, so exactly 90 counts as full, and a later reading of 89.9 counts as a
            // downward crossing.
            bool aboveThreshold = currentProgress >= PlayerPanelLightning.VISUAL_FULL_ENERGY;
            bool wasAboveThreshold = wasProgress >= PlayerPanelLightning.VISUAL_FULL_ENERGY;

            if (!wasAboveThreshold && aboveThreshold)
            {
                // Перешли вверх через порог - показываем полный свет
                ShowHideFullLight(true);
            }
            else if (wasAboveThreshold && !aboveThreshold)
            {
                // Перешли вниз через порог - скрываем полный свет
                ShowHideFullLight(false);
            }
        }

        private void ShowHideFullLight(bool show)
        {
            // One progress value p drives all three images: shadow alpha is 1 - p, the light
            // scales from zero to one, and lit alpha is p. At p = 0.5 each sits halfway.
            void SetFullLightValues(float progress)
            {
                _backgroundShadowImage.color = _backgroundShadowImage.color.SetA(1 - progress);
                _backgroundLightImage.transform.localScale = Vector3.Lerp(BACK_LIGHT_START_SCALE, BACK_LIGHT_END_SCALE, progress);
                _backgroundImageLit.color = _backgroundImageLit.color.SetA(progress);
            }
            
            // Stopping first lets a reversal in the middle of a tween start from the current
            // alpha.
            Path.StopPath();

            if ((show && _backgroundImageLit.color.a == 1) || (!show && _backgroundImageLit.color.a == 0)) 
                return;

            // The lit alpha stands for the progress of all three images, so it serves both as the
            // skip test above and as the tween's starting point.
            float currentAlpha = _backgroundImageLit.color.a;
            if (show)
            {
                // Duration scales with the distance left: from alpha 0.25 the show takes 0.4 ×
                // 0.75 = 0.3 s, and from 0 it takes the full 0.4 s.
                Path.EasingSineEaseOut(PlayerPanelLightning.SHOW_FULL_LIGHT_TIME * (1f - currentAlpha), currentAlpha, 1, SetFullLightValues);
                return;
            }

            // Hiding from alpha 0.25 takes 0.4 × 0.25 = 0.1 s, so a reversal never takes longer
            // than one full tween.
            Path.EasingSineEaseIn(PlayerPanelLightning.SHOW_FULL_LIGHT_TIME * currentAlpha, currentAlpha, 0, SetFullLightValues);
        }
    }
}
