/*
 * Moves this object between two points in proportion to a per-slot value from 0 to 1. It reads the
 * model field on bind and follows the change event after that. The mode decides what is
 * interpolated: the local position between two vectors, a RectTransform's anchored position
 * between two vectors, or the local positions of two reference transforms.
 */
using org.ElvoMex.Core;
using SolreTec.Common.Tools.Indexing;
using UnityEngine;
namespace SolreTec.Plinko.Views.PlayerPanel {
  public class PlinkoPlayerIncomeMover : AIndexedBinder {
    [SerializeField] private LocalPosModeEnum _moveMode = LocalPosModeEnum.VECTOR3_ANCHORED;
    [SerializeField] protected Vector3 _pointStart;
    [SerializeField] protected Vector3 _pointEnd;
    /// <summary>
    /// Local positions are compared directly, so the reference transforms must share the animated
    /// object's parent.
    /// </summary>
    [SerializeField] [Tooltip( "На том же уровне вложенности, что и анимированный объект" )]
    protected Transform _pointStartTransform;
    [SerializeField] [Tooltip( "На том же уровне вложенности, что и анимированный объект" )]
    protected Transform _pointEndTransform;
    private enum LocalPosModeEnum {
      [InspectorName( "Vector 3 Local Pos" )]
      VECTOR3,
      [InspectorName( "Vector 3 Anchored Pos" )]
      VECTOR3_ANCHORED,
      [InspectorName( "Transform" )]
      TRANSFORM
    }

    protected RectTransform _rectTransform;

    /// <summary>
    /// The cast result is cached lazily and stays null when the object has no RectTransform.
    /// </summary>
    private RectTransform RectTransform {
      get {
        if(!_rectTransform) {
          _rectTransform = transform as RectTransform;
        }

        return _rectTransform;
      }
    }

    protected override void Bind() {
      base.Bind();
      Model.EventManager.Bind<float>( CommonUtils.Event( Index, "IncomePanelAlphaChanged" ), SetValue );
      // Applies the current model value right after subscribing, so the position is correct before
      // the first event arrives.
      SetValue( Model.GetFloat( CommonUtils.Field( Index, "IncomePanelAlpha" ) ) );
    }

    protected override void Unbind() {
      base.Unbind();
      Model.EventManager.UnBind<float>( CommonUtils.Event( Index, "IncomePanelAlphaChanged" ), SetValue );
    }

    private void SetValue( float f ) {
      switch(_moveMode) {
        case LocalPosModeEnum.VECTOR3:
          // Unity's Vector3.Lerp clamps f to the range 0 to 1, and f = 0.5 puts the object at the
          // midpoint.
          transform.localPosition = Vector3.Lerp( _pointStart, _pointEnd, f );
          break;
        case LocalPosModeEnum.VECTOR3_ANCHORED:
          if(!RectTransform) {
            Log.Error( $"No RectTransform for {this}" );
            return;
          }

          // The Vector3 result is narrowed to the Vector2 anchoredPosition, so z is dropped.
          RectTransform.anchoredPosition = Vector3.Lerp( _pointStart, _pointEnd, f );
          break;
        case LocalPosModeEnum.TRANSFORM:
          // The reference positions are read on every call, so moving the references also moves
          // the result.
          transform.localPosition = Vector3.Lerp( _pointStartTransform.localPosition, _pointEndTransform.localPosition, f );
          break;
      }
    }
  }
}
