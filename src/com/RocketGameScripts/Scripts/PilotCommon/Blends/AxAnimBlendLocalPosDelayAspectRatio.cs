/*
 * Before the inherited local-position blend plays, its start and/or end point can be chosen from
 * the screen aspect ratio. The point is clamped to a min point or a max point at or beyond the two
 * ratio limits and interpolated between those points in between.
 */
using UnityEngine;

namespace RocketGame.PilotCommon.Blends
{
	public class AxAnimBlendLocalPosDelayAspectRatio : AxAnimBlendLocalPosDelay
	{
		[SerializeField] 
		private float _minAspectRatio = 1.54f;
		[SerializeField, Space(26)] 
		private float _maxAspectRatio = 1.778f;
		[Space]
		[SerializeField]
		private bool _controlStartPointByAspectRatio;
		[SerializeField]
		private bool _controlEndPointByAspectRatio;
		[Space]
		[SerializeField]
		private Vector3 _pointStartMin;
		[SerializeField]
		private Vector3 _pointStartMax;
		[Space]
		[SerializeField]
		private Vector3 _pointEndMin;
		[SerializeField]
		private Vector3 _pointEndMax;

		public override void Play()
		{
			SetupAspectRationOptions();
			base.Play();
		}

		private void SetupAspectRationOptions()
		{
			// Other blend modes return here and leave the points untouched.
			if (_blendMode != LocalPosModeEnum.VECTOR3 && _blendMode !=  LocalPosModeEnum.VECTOR3_ANCHORED)
			{
				return;
			}
			
			if (!_controlStartPointByAspectRatio && !_controlEndPointByAspectRatio)
			{
				return;
			}
			
			// Examples: 1920x1080 gives about 1.778 and selects the max points; 2048x1536 gives
			// about 1.333 and selects the min points.
			var aspectRatio = (float)Screen.width / (float)Screen.height;
			
			if (_controlStartPointByAspectRatio)
			{
				Vector3 pointStart;
				if (aspectRatio >= _maxAspectRatio)
				{
					pointStart = _pointStartMax;
				}
				else if (aspectRatio <= _minAspectRatio)
				{
					pointStart = _pointStartMin;
				}
				else
				{
					// Example: a ratio of 1.659 gives InverseLerp(1.54, 1.778, 1.659) = 0.119 /
					// 0.238 = 0.5, so the point lies midway between the min and max points.
					pointStart = Vector3.Lerp(_pointStartMin, _pointStartMax, Mathf.InverseLerp(_minAspectRatio, _maxAspectRatio, aspectRatio));
				}

				// The point is written before base.Play runs, so the blend starts from the
				// adjusted value.
				_pointStart = pointStart;
			}
			
			if (_controlEndPointByAspectRatio)
			{
				Vector3 pointEnd;
				if (aspectRatio >= _maxAspectRatio)
				{
					pointEnd = _pointEndMax;	
				}
				else if (aspectRatio <= _minAspectRatio)
				{
					pointEnd = _pointEndMin;
				}
				else
				{
					pointEnd = Vector3.Lerp(_pointEndMin, _pointEndMax, Mathf.InverseLerp(_minAspectRatio, _maxAspectRatio, aspectRatio));
				}

				_pointEnd = pointEnd;
			}
		}
	}
}
