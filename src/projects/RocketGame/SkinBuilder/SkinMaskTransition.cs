/*
 * Animates an Image mask for a skin transition. Awake sets the fill to its default value and hides
 * the lightning marker at its start point. Start binds a bool field, and when it goes true the
 * fill eases toward the fade value while the lightning moves from the start point to the end
 * point. When it goes false, everything snaps back at once.
 */
using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
using UnityEngine;
using UnityEngine.UI;

namespace SolreTec.RocketGame.SkinBuilder
{
	[RequireComponent(typeof(Image))]
	public class SkinMaskTransition : Binder
	{
		[SerializeField] private float _fadeValue;
		[SerializeField] private float _defaultValue = 1f;

		[Space]
		[SerializeField] private float _duration = 0.2f;
		[Space]
		[SerializeField] private RectTransform _lightningTransform;
		[SerializeField] private RectTransform _pointStartTransform;
		[SerializeField] private RectTransform _pointEndTransform;

		[SerializeField] private string _field;

		private Image _image;

		public SkinMaskTransition()
		{
			// Awake sets the initial state before Start binds the field, so the mask is already
			// correct when the first event arrives.
			AddAwake(AwakeThis);
			AddStart(StartThis);
		}

		private void AwakeThis()
		{
			_image = GetComponent<Image>();
			_image.fillAmount = _defaultValue;
			_lightningTransform.localPosition = _pointStartTransform.localPosition;
			_lightningTransform.gameObject.SetActive(false);
		}

		private void StartThis()
		{
			if (string.IsNullOrEmpty(_field))
			{
				// With no field set, the name is built from the object name, e.g. "Mask" binds
				// "MaskTransition".
				_field = gameObject.name + "Transition";
			}

			AutoBind(_field, (DEventMethod<bool>)ShowFade);
		}

		private void ShowFade(bool fade)
		{
			if (fade)
			{
				// Starting from the current fill lets a repeated fade continue smoothly; the
				// lightning is left visible at the end point afterwards.
				var currentValue = _image.fillAmount;

				_lightningTransform.gameObject.SetActive(true);

				Path.StopPath();
				EasingPath.EasingLinear(Path, _duration, 0, 1, progress =>
				{
					_image.fillAmount = Mathf.Lerp(currentValue, _fadeValue, progress);
					_lightningTransform.localPosition =
						Vector3.Lerp(_pointStartTransform.localPosition, _pointEndTransform.localPosition, progress);
				});

				return;
			}

			// Stopping the Path first keeps a running fade from overwriting the reset on a later
			// frame.
			Path.StopPath();
			_image.fillAmount = _defaultValue;
			_lightningTransform.localPosition = _pointStartTransform.localPosition;
			_lightningTransform.gameObject.SetActive(false);
		}
	}
}
