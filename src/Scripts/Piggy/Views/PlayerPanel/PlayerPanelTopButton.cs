using org.ElvoMex.Core;
using SolreTec.Common.Tools.Indexing;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace SolreTec.Piggy.Views.PlayerPanel
{
	/// <summary>
	/// Представление кнопки в верхней панели игрока. Состояние нажатия берется из модели.
	///
	/// ВАЖНО ДЛЯ ДИЗАЙНЕРА:
	/// - Добавьте этот компонент на префаб кнопки в верхней панели игрока
	/// - Свяжите _innerScaler с RectTransform элементом, который будет масштабироваться при нажатии
	/// - Свяжите _backgroundImage с Image компонентом фона кнопки
	/// - Добавьте два спрайта фона: _pressedSprite (для нажатого состояния) и _unpressedSprite (для обычного состояния)
	/// </summary>
	public class PlayerPanelTopButton : AIndexedBinder
	{
		[SerializeField] private string _buttonModelName;
		[Space]
		[SerializeField] private RectTransform _innerScaler;
		[SerializeField] private Image _backgroundImage;
		[SerializeField] private Sprite _pressedSprite;
		[SerializeField] private Sprite _unpressedSprite;

		private const float PRESSED_SCALE_VALUE = 0.96f;

		protected override void Bind()
		{
			Model.EventManager.Bind<bool>(CommonUtils.Event(Index, _buttonModelName + "PressedChanged"), SetPressed);
			SetPressed(Model.GetBool(CommonUtils.Field(Index, _buttonModelName + "Pressed"), false));

			base.Bind();
		}

		protected override void Unbind()
		{
			Model.EventManager.UnBind<bool>(CommonUtils.Event(Index, _buttonModelName + "PressedChanged"), SetPressed);
			
			base.Unbind();
		}

		private void SetPressed(bool value)
		{
			_innerScaler.localScale = value ? new Vector3(PRESSED_SCALE_VALUE, PRESSED_SCALE_VALUE, PRESSED_SCALE_VALUE) : Vector3.one;
			_backgroundImage.sprite = value ? _pressedSprite : _unpressedSprite;
		}
	}
}
