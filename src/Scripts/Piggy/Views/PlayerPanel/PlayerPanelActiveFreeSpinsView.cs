using org.ElvoMex.Core;
using SolreTec.Common.Tools.Indexing;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using TranslationText = org.ElvoMex.Core.Translation.Text;

namespace SolreTec.Piggy.Views.PlayerPanel
{
    /// <summary>
    /// Представление для активных фриспинов в верхней панели игрока.
    /// 
    /// ВАЖНО ДЛЯ ДИЗАЙНЕРА:
    /// - Добавьте этот компонент на префаб с активными фриспинами
    /// - Свяжите _goldenCircleImage с изображением золотого круга (Image компонент)
    /// - Свяжите _freeSpinTimesText с текстом с количеством фриспинов (TMP_Text компонент)
    /// - Свяжите _freeSpinMultiplierText с текстом множителя фриспинов (TMP_Text компонент)
    /// </summary>
    public class PlayerPanelActiveFreeSpinsView : AIndexedBinder
    {
        [SerializeField] private Image _goldenCircleImage;
        [SerializeField] private TMP_Text _freeSpinTimesText;
        [SerializeField] private TMP_Text _freeSpinMultiplierText;

        private const string FREE_SPINS_LEFT_FORMAT = "app.piggy.player.free_left";

        protected override void Bind()
        {
            // Привязываем обновление множителя фриспинов
            Model.EventManager.Bind<long>(
                CommonUtils.Event(Index, "FreeSpinMultiplierChanged"),
                OnFreeSpinMultiplierChanged);
            
            // Привязываем обновление количества фриспинов
            Model.EventManager.Bind<int>(
                CommonUtils.Event(Index, "FreeSpinTimesChanged"),
                OnFreeSpinTimesChanged);

            // Получаем текущие значения
            OnFreeSpinMultiplierChanged(Model.GetLong(CommonUtils.Field(Index, "FreeSpinMultiplier"), 1));
            OnFreeSpinTimesChanged(Model.GetInt(CommonUtils.Field(Index, "FreeSpinTimes"), 0));

            base.Bind();
        }

        protected override void Unbind()
        {
            Model.EventManager.UnBind<long>(
                CommonUtils.Event(Index, "FreeSpinMultiplierChanged"),
                OnFreeSpinMultiplierChanged);
            
            Model.EventManager.UnBind<int>(
                CommonUtils.Event(Index, "FreeSpinTimesChanged"),
                OnFreeSpinTimesChanged);

            base.Unbind();
        }

        private void OnFreeSpinMultiplierChanged(long multiplier)
        {
            // Показываем множитель только если он больше 1
            if (multiplier > 1)
            {
                _freeSpinMultiplierText.gameObject.SetActive(true);
                _freeSpinMultiplierText.text = $"x{multiplier}";
            }
            else
            {
                _freeSpinMultiplierText.gameObject.SetActive(false);
            }
        }

        private void OnFreeSpinTimesChanged(int times)
        {
            // Показываем текст с количеством фриспинов только если фриспины активны
            if (times > 0)
            {
                _freeSpinTimesText.gameObject.SetActive(true);
                _freeSpinTimesText.text = TranslationText.Get(FREE_SPINS_LEFT_FORMAT, times);
            }
            else
            {
                _freeSpinTimesText.gameObject.SetActive(false);
            }

            // Золотой круг показываем всегда, когда есть фриспины
            _goldenCircleImage.gameObject.SetActive(times > 0);
        }
    }
}
