using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
using SolreTec.Common.Tools.Indexing;
using System;
using UnityEngine;

namespace SolreTec.Piggy.Views.PlayerPanel
{
    /// <summary>
    /// Представление прогресс-панели в верхней части игрока.
    /// 
    /// ВАЖНО ДЛЯ ДИЗАЙНЕРА - АНИМАЦИИ:
    /// - Добавьте этот компонент на префаб с верхней панелью игрока, чтобы анимация альфой работала
    /// - Применяет анимацию через Path.EasingLinear(canvasGroup.alpha) при скрытии (от 1 до 0) и показе (от 0 до 1) (0.35с)
    /// </summary>
    public class PlayerPanelTopProgressView : AIndexedBinder
    {
        [SerializeField] private CanvasGroup _topCanvasGroup;

        private const float SHOW_PANEL_TIME = 0.35f;
        private const float HIDE_PANEL_TIME = 0.35f;

        public PlayerPanelTopProgressView()
        {
            AddEnable(EnableThis);
        }

        private void EnableThis()
        {
            ResetVisuals();
        }

        private void ResetVisuals()
        {
            _topCanvasGroup.alpha = 1;
        }
        
        protected override void Bind()
        {
            // Привязываем обработчики событий для показа/скрытия панели
            Model.EventManager.Bind(CommonUtils.Event(Index, "SlotsSpinStartShow"), HidePanel);
            Model.EventManager.Bind(CommonUtils.Event(Index, "SpinSlotsHide"), ShowPanel);

            base.Bind();
        }

        protected override void Unbind()
        {
            Path.StopPath();
            Model.EventManager.UnBind(CommonUtils.Event(Index, "SlotsSpinStartShow"), HidePanel);
            Model.EventManager.UnBind(CommonUtils.Event(Index, "SpinSlotsHide"), ShowPanel);

            base.Unbind();
        }

        private void ShowPanel()
        {
            Path.StopPath();
            
            // Плавно показываем панель (альфа от 0 до 1)
            Path.EasingLinear(SHOW_PANEL_TIME, 0, 1, progress =>
            {
                _topCanvasGroup.alpha = progress;
            });
        }

        private void HidePanel()
        {
            Path.StopPath();
            
            // Плавно скрываем панель (альфа от 1 до 0)
            Path.EasingLinear(HIDE_PANEL_TIME, 1, 0, progress =>
            {
                _topCanvasGroup.alpha = progress;
            });
        }
    }
}
