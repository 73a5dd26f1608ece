/*
 * Shows one of two sprites on the required Image, depending on a boolean field of the binder's
 * Model. It binds to that field's change event on start and applies the current value immediately.
 */
using org.ElvoMex.Core;
using RocketGame.UI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace RocketGame.PilotCommon.Components
{
	[RequireComponent(typeof(Image))]
	public class ModelBoolSpriteBind : Binder
	{
		[SerializeField]
		private string _fieldName;
		[SerializeField]
		private Sprite _onSprite;
		[SerializeField]
		private Sprite _offSprite;

		private Image _image;

		public ModelBoolSpriteBind() 
		{
			AddAwake(AwakeThis);
		}
		
		private void AwakeThis()
		{
			// If no field name is set, the GameObject's name is used instead.
			if (string.IsNullOrEmpty(_fieldName))
			{
				_fieldName = gameObject.name;
			}
			
			_image = GetComponent<Image>();
		}

		protected override void BindOnStart()
		{
			base.BindOnStart();
			// The event name is built from the field name, for example field Sound gives
			// OnSoundChanged.
			this.AutoBind<bool>("On" + _fieldName + "Changed", OnValueChanged);
			OnValueChanged(Model.GetBool(_fieldName));
		}

		private void OnValueChanged(bool value)
		{
			_image.sprite = value ? _onSprite : _offSprite;
		}
	}
}
