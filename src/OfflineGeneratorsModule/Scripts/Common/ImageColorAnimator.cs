/*
 * Animates a sibling Image's color from a default color to a target color along an easing function
 * and a curve, optionally starting on enable. Disabling stops the sequence and resets both the
 * color and the playing flag.
 */
using System;
using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
using org.ElvoMex.Tools;
using org.ElvoMex.Tools.Anims;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using Image = UnityEngine.UI.Image;

namespace SolreTec.Common.Tools
{
	[RequireComponent(typeof(Image))]
	public class ImageColorAnimator : MonoBehaviourTool
	{
		[SerializeField] private AnimationCurve _animationCurve;
		[SerializeField] private Color _defaultColor;
		[SerializeField] private Color _targetColor;
		[SerializeField] private float _durationAnimation;
		[SerializeField] private bool _loop;
		[SerializeField] private bool _playOnEnable;
		[SerializeField] private EEasingType _easingType;

		private Image _image;
		private bool _isPlaying;

		public ImageColorAnimator()
		{
			AddAwake(AwakeThis);
			AddEnable(OnEnableThis);
			AddDisable(OnDisableThis);
		}

		private void AwakeThis()
		{
			_image = GetComponent<Image>();
		}

		private void OnEnableThis()
		{
			if (!_playOnEnable) return;
			
			Play();
		}

		private void OnDisableThis()
		{
			Restart();
		}
		public void Play()
		{
			if (_isPlaying) return;
			
			_isPlaying = true;
			Path.StopPath();
			
			// The easing function is given 0 and 1 as its range over _durationAnimation. The curve
			// reshapes each t before it blends the two colors, and Loop repeats the sequence when
			// _loop is set.
			EasingTools.GetEasingFunc(_easingType).Invoke(
				Path,
				_durationAnimation,
				0,
				1,
				t =>
				{
					_image.color = Color.Lerp(_defaultColor, _targetColor, _animationCurve.Evaluate(t));
				}).Action(() =>
				{
				}).Loop = _loop;
		}

		public void Stop()
		{
			// Stop leaves _isPlaying true, so Play stays blocked until a disable calls Restart.
			if (!_isPlaying) return;
			
			Path.StopPath();
		}
		
		
		private void Restart()
		{
			Path.StopPath();
			_isPlaying = false;
			_image.color = _defaultColor;
		}
	}
}
