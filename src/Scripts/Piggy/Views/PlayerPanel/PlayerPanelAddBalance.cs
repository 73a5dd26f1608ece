using System;
using org.ElvoMex.Core;
using org.ElvoMex.Tools.Anims.AnimCore;
using SolreTec.Common.GameComponents.BalanceOffsetLogic;
using SolreTec.Common.Tools.Indexing;
using TMPro;
using UnityEngine;

namespace SolreTec.Piggy.Views.PlayerPanel
{
    /// <summary>
	/// Представление анимации добавления баланса в верхней панели слотов. Запускается по событиям модели.
	///
	/// ВАЖНО ДЛЯ ДИЗАЙНЕРА:
	/// - Добавьте этот компонент на префаб анимации добавления баланса
	/// - Свяжите _addBalanceText с TMP_Text элементом для отображения суммы добавления
	/// - Свяжите _addBalanceAnim с AxAnim компонентом для воспроизведения анимации
	/// - Анимация используется для показа добавления баланса в верхней панели игрока
	/// </summary>
	public class PlayerPanelAddBalance : AIndexedBinder
	{
		[SerializeField] private TMP_Text _addBalanceText;
		[SerializeField] private AxAnim _addBalanceAnim;

		protected BalanceOffsetStorage BalanceOffsetStorage =>
			Model.Get(CommonUtils.FieldBalance(Index, "BalanceOffsetStorage"),
				(BalanceOffsetStorage)null);

		protected override void Bind()
		{
			Model.EventManager.Bind<long>(CommonUtils.Event(Index, "ShowAddBalance"), ShowAddBalance);
			Model.EventManager.Bind<long, float>(CommonUtils.Event(Index, "ShowAddBalanceWithDelay"), ShowAddBalanceWithDelay);
			_addBalanceAnim.Stop();

			base.Bind();
		}

		protected override void Unbind()
		{
			Model.EventManager.UnBind<long>(CommonUtils.Event(Index, "ShowAddBalance"), ShowAddBalance);
			Model.EventManager.UnBind<long, float>(CommonUtils.Event(Index, "ShowAddBalanceWithDelay"), ShowAddBalanceWithDelay);

			base.Unbind();
		}
        
		private void ShowAddBalance(long balance)
		{
			_addBalanceAnim.Stop();
            
			_addBalanceText.text = "+" + GameUtils.FormatValue(balance);
			_addBalanceAnim.Play();
		}

		private void ShowAddBalanceWithDelay(long balance, float delay)
		{
			CreateNewPath(false).Wait(delay).Action(() => ShowAddBalance(balance));
		}
	}
}
