/*
 * Moves the object between two points as the base AxAnimBlend drives a blend factor. The inspector
 * picks one of three modes: fixed local positions, fixed anchored positions on a RectTransform, or
 * the local positions of two marker transforms.
 */
using org.ElvoMex.Core;
using org.ElvoMex.Tools;
using UnityEngine;


namespace RocketGame.PilotCommon.Blends
{
	public class AxAnimBlendLocalPosDelay : AxAnimBlend
	{
		protected enum LocalPosModeEnum
		{
			[InspectorName("Vector 3 Local Pos")]
			VECTOR3,
			[InspectorName("Vector 3 Anchored Pos")]
			VECTOR3_ANCHORED,
			[InspectorName("Transform")]
			TRANSFORM,
		}

		[SerializeField]
		protected LocalPosModeEnum _blendMode;

		[SerializeField]
		protected Vector3 _pointStart;
		[SerializeField]
		protected Vector3 _pointEnd;

		[SerializeField, Tooltip("На том же уровне вложенности, что и анимированный объект")]
		protected Transform _pointStartTransform;
		[SerializeField, Tooltip("На том же уровне вложенности, что и анимированный объект")]
		protected Transform _pointEndTransform;

		protected RectTransform _rectTransform;
		/// <summary>
		/// Caches the cast on first use; if the object has no RectTransform, the cache stays null
		/// and the cast is retried on each call.
		/// </summary>
		private RectTransform RectTransform
		{
			get
			{
				if (!_rectTransform)
				{
					_rectTransform = transform as RectTransform;
				}

				return _rectTransform;
			}
		}

		/// <summary>
		/// Vector3.Lerp clamps f to 0..1, so f = 0.5 gives the midpoint and any f above 1 stays at
		/// the end point.
		/// </summary>
		protected override void SetValues(float f)
		{
			switch (_blendMode)
			{
				case LocalPosModeEnum.VECTOR3:
					transform.localPosition = Vector3.Lerp(_pointStart, _pointEnd, f);
					break;
				case LocalPosModeEnum.VECTOR3_ANCHORED:
					// Logs an error and skips this update instead of throwing when the object is
					// not a UI element.
					if (!RectTransform)
					{
						Log.Error("No RectTransform for " + ToString());
						return;
					}

					// The Vector3 result is narrowed to Vector2 here, so the z values of both
					// points have no effect.
					RectTransform.anchoredPosition = Vector3.Lerp(_pointStart, _pointEnd, f);
					break;
				case LocalPosModeEnum.TRANSFORM:
					// Marker positions are read on every call, so moving a marker changes the
					// path. The markers must share the animated object's parent for their local
					// positions to be in the same space.
					transform.localPosition = Vector3.Lerp(_pointStartTransform.localPosition, _pointEndTransform.localPosition, f);
					break;
			}
		}
	}
}
