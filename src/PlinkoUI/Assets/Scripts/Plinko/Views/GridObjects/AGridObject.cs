/*
 * Base for pieces on the plinko grid. It holds a serialized grid position and a
 * direction-to-neighbour lookup built once from NearArray. Its hit-point helpers each pick an
 * angle and pass it to GetHitPos. Subclasses override Hit and GetHitPos; here the angle is ignored
 * and the object's own position is returned.
 */
using System.Collections.Generic;
using org.ElvoMex.Core;
using SolreTec.Plinko.Gameplay;
using SolreTec.Plinko.Views.Balls;
using UnityEngine;
using Random = UnityEngine.Random;

namespace SolreTec.Plinko.Views.GridObjects {
	public class AGridObject : MonoBehaviourTool {

		#region EDITOR

		[SerializeField] private Vector2Int _position;
		
		#endregion
		
		
		#region PROPERTIES

		public Vector2Int Position => _position;

		#endregion


		private Dictionary<PathfinderItem.Directions, PathfinderItem> _near;
		public IReadOnlyDictionary<PathfinderItem.Directions, PathfinderItem> Near {
			get {
				// Reading Near before Awake still works: the lookup is built here on first access,
				// and the flag stops a second build.
				if (!_nearInited) {
					InitNear();
				}

				return _near;
			}
		}
		[SerializeField] internal PathfinderItem[] NearArray;


		#region INIT

		private bool _nearInited;
		
		private void InitNear() {
			if (_nearInited) {
				return;
			}
			// If two entries in NearArray share a Direction, the later one overwrites the earlier.
			_near = new Dictionary<PathfinderItem.Directions, PathfinderItem>(NearArray.Length);
			foreach (PathfinderItem item in NearArray) {
				_near[item.Direction] = item;
			}
			_nearInited = true;
		}

		public AGridObject() {
			AddAwake(AwakeThis);
		}

		private void AwakeThis() {
			InitNear();
		}
		
		#endregion
		
		#region FUNCTIONS

		public virtual void Hit(PlinkoBall ball) { }

		public virtual Vector3 GetHitPos(float angle) {
			return transform.position;
		}

		public Vector3 GetTopHitPos() {
			return GetHitPos(0f);
		}

		public Vector3 GetRandomRightHitPos() {
			// An angle of 0 means the top. When a subclass rotates counterclockwise, as GridNail
			// does, -35 to 0 lands right of the top and 0 to 35 lands left.
			return GetHitPos(Random.Range(-35,        0f));
		}

		public Vector3 GetRandomLeftHitPos() {
			return GetHitPos(Random.Range( 0f,      35f));
		}

		public Vector3 GetRightSideBouncePos() {
			// The side bounces use the band 65 to 115 degrees either side, so roughly level with
			// the centre rather than on top.
			return GetHitPos(Random.Range(-115, -65f));
		}

		public Vector3 GetLeftSideBouncePos() {
			return GetHitPos(Random.Range( 65f,   115f));
		}
		#endregion
	}
}
