/*
 * Fades an Image between a default and a fade colour when the bound bool field changes, hiding the
 * image once it has faded back to the default.
 */
using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
using UnityEngine;
using UnityEngine.UI;

namespace SolreTec.RocketGame.Skin
{
	[RequireComponent(typeof(Image))]
	public class Faider : Binder
	{
		[SerializeField] private Color _defaultColor = new Color(0f,0f,0f,0f);
		[SerializeField] private Color _fadeColor = new Color(0f,0f,0f,.5f);
		[SerializeField] private float _duration = .5f;

		[SerializeField] private string _field;

		[SerializeField] private bool _resetOnDiable = true;
		private Image _image;

		public Faider()
		{
			AddStart(CustomStart);
			AddDisable(CustomOnDisable);
		}

		private void CustomStart()
		{
			_image = GetComponent<Image>();
			_image.color = _defaultColor;
			_image.enabled = false;
			// With no field set, the binding name is built from the object name, e.g. "Curtain"
			// binds "CurtainFaider".
			_field = _field==""? gameObject.name+"Faider":_field;
			AutoBind(_field, (DEventMethod<bool>)DoAnimation);
		}

		private void DoAnimation(bool fade)
		{
			// Starting from the current colour lets a reversal in mid-fade continue from where it
			// is instead of jumping.
			var startColor = _image.color;
			var targetColor = fade? _fadeColor: _defaultColor;
			_image.enabled = true;
			Path.StopPath();
			EasingPath.EasingLinear(Path,_duration,0,1,t  =>
			{
				_image.color = Color.Lerp(startColor, targetColor, t);
			}).Action(delegate { _image.enabled = fade; });
		}

		private void CustomOnDisable()
		{
			if (!_resetOnDiable)
				return;
			// Disable can come before Start has fetched the image, so it is fetched here when
			// needed.
			if (_image is null)
			{
				_image = GetComponent<Image>();
			}
			_image.color     = _defaultColor;
		}
	}
}
