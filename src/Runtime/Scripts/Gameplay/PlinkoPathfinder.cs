/*
 * Describes one step of a ball's path: its direction, its grid position, the kind of step
 * (NextPin, Out or Win) and the grid object involved. The read-only helpers pair Right with
 * BottomRight and Left with BottomLeft, so callers can test which side a step heads to whether or
 * not it also moves down.
 */
using System;
using SolreTec.Plinko.Gameplay;
using SolreTec.Plinko.Views.GridObjects;
using SolreTec.Plinko.Views.GridObjects.Cups;
using SolreTec.Common.Internal.Middleware;
using UnityEngine;
using UnityEngine.Serialization;

namespace SolreTec.Plinko.Gameplay {
    [Serializable]
    public struct PathfinderItem {
        public enum Directions {
            Right,
            BottomRight,
            BottomLeft,
            Left,
            TopLeft,
            TopRight,
            Up,
        }

        public enum Types {
            NextPin,
            Out,
            Win,
        }
    
        public Directions Direction;
        public Vector2Int GridPos;
        [Space(5f)]
        public Types Type;
        public AGridObject GridObject;

        public readonly bool IsBottomRight => Direction == Directions.BottomRight;
        public readonly bool IsRight => Direction == Directions.Right;
        public readonly bool IsRightOrDown => IsBottomRight || IsRight;

        public readonly bool IsBottomLeft => Direction == Directions.BottomLeft;
        public readonly bool IsLeft => Direction == Directions.Left;
        public readonly bool IsLeftOrDown => IsBottomLeft || IsLeft;
    }
}
