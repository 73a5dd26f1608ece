using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
using org.ElvoMex.Core.Utils;
using SolreTec.Common.Tools.Indexing;
using org.ElvoMex.Tools;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace SolreTec.Piggy.Views.PlayerPanel
{
    /// <summary>
    /// Представление линии заполнения лайтнинг в верхней панели игрока.
    /// 
    /// ВАЖНО ДЛЯ ДИЗАЙНЕРА - АНИМАЦИИ:
    /// - Добавьте этот компонент на префаб линии заполнения лайтнинга
    /// - Свяжите _fullLightImage с изображением полного заряда лайтнинга (Image компонент). 
    ///   Прозрачность плавно меняется от 0 до 1 при достижении 90 Visual и обратно при падении ниже
    /// - Свяжите _lightningBackLightImage с изображением фона для полного заряда (Image компонент).
    ///   Размер плавно меняется от 0 до 1 вместе с прозрачностью полного заряда
    /// - Свяжите _lightningSliderImage с изображением слайдера заполнения лайтнинга (Image компонент)
    ///   fillAmount слайдера = значение Visual/100
    /// - Свяжите _pulseFullLightAnim с аниматором, который запускается при достижении 90 Visual.
    /// - Свяжите _blinkEmptyLightAnim с аниматором, который запускается, когда Visual падает до 0.
    /// </summary>
    public class PlayerPanelLightning : AIndexedBinder
    {
        [SerializeField] private Image _fullLightImage;
        [SerializeField] private Image _lightningBackLightImage;
        [SerializeField] private Image _lightningSliderImage;
        [Space]
        [SerializeField] private AxAnimBlend _pulseFullLightAnim;
        [SerializeField] private AxAnimBlend _blinkEmptyLightAnim;

        private readonly Vector3 BACK_LIGHT_START_SCALE = Vector3.zero;
        private readonly Vector3 BACK_LIGHT_END_SCALE = Vector3.one;
        private float _wasEnergy = 0;

        private const float ENERGY_MULT = 0.01f;
        public const float VISUAL_FULL_ENERGY = 90f;
        public const float SHOW_FULL_LIGHT_TIME = 0.4f;

        public PlayerPanelLightning()
        {
            AddAwake(ResetVisuals);
            AddEnable(EnableThis);
        }
        
        private void EnableThis()
        {
            OnEnergyVisualChanged();
        }
        
        private void ResetVisuals()
        {
            _fullLightImage.color = _fullLightImage.color.SetA(0);
            _lightningBackLightImage.transform.localScale = BACK_LIGHT_START_SCALE;
        }

        protected override void Bind()
        {
            // Привязываем обновление энергии
            Model.EventManager.Bind(CommonUtils.Event(Index, "EnergyVisualChanged"),
                OnEnergyVisualChanged);

            OnEnergyVisualChanged();

            base.Bind();
        }

        protected override void Unbind()
        {
            _blinkEmptyLightAnim.Stop();
            _pulseFullLightAnim.Stop();
            Path.StopPath();
            Model.EventManager.UnBind(CommonUtils.Event(Index, "EnergyVisualChanged"),
                OnEnergyVisualChanged);

            base.Unbind();
        }

        private void OnEnergyVisualChanged()
        {
            if (Index <= 0)
                return;

            float visual = Model.GetFloat(CommonUtils.Field(Index, "EnergyVisual"), 0);
            float fillAmount = visual * ENERGY_MULT;
            // Fill amount из Visual (0-100 -> 0-1)
            _lightningSliderImage.fillAmount = fillAmount;
            
            if (visual > _wasEnergy && (_wasEnergy < VISUAL_FULL_ENERGY && visual >= VISUAL_FULL_ENERGY))
            {
                // Если был ниже VISUAL_FULL_ENERGY, стал выше или равен - запускаем анимацию пульсации
                _pulseFullLightAnim.Play();
            }
            else if (visual < _wasEnergy && visual <= 0)
            {
                // Если был больше 0 и стал 0 - запускаем анимацию мигания
                _blinkEmptyLightAnim.Play();
            }
            // Если был 0 и стал больше - останавливаем анимацию мигания
            else if (visual > _wasEnergy && _wasEnergy <= 0)
            {
	            _blinkEmptyLightAnim.Stop();
            }

            // Проверяем переход через порог 90 Visual для показа/скрытия полного света
            CheckNeedShowFullImage(visual, _wasEnergy);
            _wasEnergy = visual;
        }

        private void CheckNeedShowFullImage(float currentProgress, float wasProgress)
        {
            bool aboveThreshold = currentProgress >= VISUAL_FULL_ENERGY;
            bool wasAboveThreshold = wasProgress >= VISUAL_FULL_ENERGY;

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
            void SetFullLightValues(float progress)
            {
                _fullLightImage.color = _fullLightImage.color.SetA(progress);
                _lightningBackLightImage.transform.localScale = Vector3.Lerp(BACK_LIGHT_START_SCALE, BACK_LIGHT_END_SCALE, progress);
            }
            
            Path.StopPath();

            if ((show && _fullLightImage.color.a == 1) || (!show && _fullLightImage.color.a == 0))
                return;

            float currentProgress = _fullLightImage.color.a;
            if (show)
            {
                Path.EasingSineEaseOut(SHOW_FULL_LIGHT_TIME * (1f - currentProgress), currentProgress, 1, SetFullLightValues);
                return;
            }
            
            Path.EasingSineEaseIn(SHOW_FULL_LIGHT_TIME * currentProgress, currentProgress, 0, SetFullLightValues);
        }
    }
}
