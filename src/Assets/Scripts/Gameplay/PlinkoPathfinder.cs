#region

using System;
using System.Collections.Generic;
using System.Linq;
using org.ElvoMex.Core;
using SolreTec.Common.Internal.Middleware;
using SolreTec.Common.Utils;
using SolreTec.Plinko.Views.GridObjects;
using SolreTec.Plinko.Views.GridObjects.Cups;
using SolreTec.Plinko.Views.GridObjects.Nails;
using UnityEngine;

#endregion

namespace SolreTec.Plinko.Gameplay
{
	public class PlinkoPathfinder : Binder
	{
		private PlinkoPathfinder()
		{
			AddAwake(InitNails);
		}

		private void InitNails()
		{
			GetComponentsInChildren(true, _allNails);
			var minPos = _allNails.Min(x => x.Position.y);
			foreach (var nail in _allNails)
			{
				if (nail.Position.y == minPos) _startNails.Add(nail);

				if (_2xNailsCoords.Contains(nail.Position))
				{
					var cacheIsX2 = nail.IsX2;
					nail.SetX2(true);
					_doubleNails.Add(nail);
					if (!cacheIsX2)
						_doubleEffectsContainer.UpdateNailX2Status(nail);
				}
				else
				{
					if (nail.IsX2)
					{
						nail.SetX2(false);
						_doubleEffectsContainer.UpdateNailX2Status(nail);
					}
				}

				if (nail.Near[PathfinderItem.Directions.Right].Type == PathfinderItem.Types.Out ||
				    nail.Near[PathfinderItem.Directions.Left].Type == PathfinderItem.Types.Out ||
				    nail.Near[PathfinderItem.Directions.BottomRight].Type == PathfinderItem.Types.Out ||
				    nail.Near[PathfinderItem.Directions.BottomLeft].Type == PathfinderItem.Types.Out)
					_borderNails.Add(nail);
			}

			GetComponentsInChildren(true, _allCups);
			foreach (var cup in _allCups) _cupsTopContainer.SetupCup(cup);
		}

		public PathfinderItem[] FindPath(MwPlinkoBet bet)
		{
			return FindPath(bet.CupIndex, bet.Events?.Length ?? 0);
		}

		/// <summary>
		///     Создание пути в зависимости от индекса ведра и количества x2 которые нужно задеть на пути.
		/// </summary>
		/// <param name="cupIndex">Индекс ведра (позиция по x), если &lt; 0 - выбирается случайное ведро</param>
		/// <param name="doubleCount">Количество задетых x2 точек</param>
		/// <returns>Путь для ball mover'a</returns>
		public PathfinderItem[] FindPath(int cupIndex, int doubleCount)
		{
			_needWinDoublePoints.Clear();
			_notTouchPoints.Clear();
			_notTouchStartPoints.Clear();

			_notTouchPoints.AddRange(_doubleNails);
			if (doubleCount > 0) UpdateDoublePointsList(cupIndex, doubleCount);

			_notTouchPoints.AddRange(_borderNails);
			_notTouchStartPoints.AddRange(_notTouchPoints);

			AGridObject end;
			if (cupIndex >= 0)
				end = _allCups.First(x => x.Index == cupIndex);
			else
				end = _allCups.Where(x => x.Multiplier == 0).RandomElement();

			AGridObject start = _startNails.Where(x => !_notTouchPoints.Contains(x)).RandomElement();
			if (doubleCount == 0) return FindPath(start, end, _notTouchPoints);

			_pathfinderPathList.Clear();
			for (var i = 0; i < _needWinDoublePoints.Count; i++)
			{
				var nextPath = FindPath(start, _needWinDoublePoints[i], _notTouchPoints);
				if (i == 0)
					_pathfinderPathList.AddRange(nextPath);
				else
					_pathfinderPathList.AddRange(nextPath.Skip(1));

				start = _needWinDoublePoints[i];
				_notTouchPoints.Add(_needWinDoublePoints[i]);
			}

			_pathfinderPathList.AddRange(FindPath(start, end, _notTouchPoints).Skip(1));

			if (_pathfinderPathList.Any(x => _notTouchStartPoints.Contains(x.GridObject)))
				Log.Error(
					$"Found not touch point in path: {_pathfinderPathList.First(x => _notTouchStartPoints.Contains(x.GridObject)).GridPos}");


			return _pathfinderPathList.ToArray();
		}

		private void UpdateDoublePointsList(int cupIndex, int doubleCount)
		{
			_doublePointsToChoose.Clear();
			foreach (var point in _notTouchPoints.OrderBy(x => Math.Abs(x.Position.x - cupIndex)))
				if (!_doublePointsToChoose.Any(x => x.Position.y == point.Position.y))
					_doublePointsToChoose.Add(point);

			if (_doublePointsToChoose.Count < doubleCount)
			{
				_doublePointsToChoose.Clear();
				_doublePointsToChoose.AddRange(_notTouchPoints);
			}


			for (var i = 0; i < doubleCount; i++)
			{
				var choosenPoint = _doublePointsToChoose.RandomElement(true);
				_notTouchPoints.Remove(choosenPoint);
				_needWinDoublePoints.Add(choosenPoint);
			}

			_needWinDoublePoints.Sort((p1, p2) => p1.Position.y.CompareTo(p2.Position.y));
		}

		/// <summary>
		///     Поиск пути между 2-мя точками. Алгоритм работает через метод A*, в его основе F = G + H,
		///     есть "G" - количество уже пройденных нод, и "H" - оставшееся количество шагов. Таким образом просчитывается
		///     самый быстрый путь. Направление от нодов v-образная сетка. Все данные в Hex раскладке.
		/// </summary>
		/// <param name="start">Начало пути</param>
		/// <param name="end">Конец пути</param>
		/// <param name="avoidPoints">Точки которые нужно избежать</param>
		/// <returns>Путь </returns>
		public PathfinderItem[] FindPath(
			AGridObject start,
			AGridObject end,
			List<AGridObject> avoidPoints = null)
		{
			PathFinderNode currentNode = null;

			var cost = 0;

			_openList.Clear();
			_closedList.Clear();

			_openList.Add(new PathFinderNode { GridObject = start, Pos = start.Position, Parent = null });

			//This loop will keep looking until a path is found or there are no more nodes to check
			//(if this second one hits, it means there is no legal path)
			var countVisitedNodes = 0;
			while (_openList.Count > 0)
			{
				//Get the current node -- in this case, the one with the lowest F value
				var lowest = _openList.Min(l => l.F);
				currentNode = _openList.First(
					l => l.F == lowest); //Look through the open list for the node with the lowest F value
				_closedList.Add(currentNode); //Add the node we're looking at to our closed list so we know where we have been
				countVisitedNodes++;

				//Check for path completion
				if (currentNode.Pos == end.Position)
				{
					Log.Info($"Path Found! nodesVisited: {countVisitedNodes}");
					return OrderPathFromLastNode(currentNode); //Make a path from this end node
				}

				//If we made it here, we're not done yet... so continue the pathfinding process
				_openList.Remove(currentNode); //Remove this node since we'll investigate it

				//Now create the next legal nodes that would make up the path--
				var nextNodeSet = GetLegalNearPoints(currentNode.GridObject, end, avoidPoints);
				cost++; //The cost to reach the points adjacent to the current node is +1
				foreach (var node in nextNodeSet)
				{
					//Check to see if this node was already visited. If so, skip it
					if (_closedList.Exists(l => l.Pos == node.Pos)) continue;

					//Check to see if our open list has this node yet.
					//If not, we add it
					if (!_openList.Exists(l => l.Pos == node.Pos))
					{
						//Since it's not in our open list, we need to calculate the F, G, and H scores so we can get a path direction
						node.G = cost; //G is the cost we've occurred so far;
						node.H += ComputeHScore(node.Pos.x, node.Pos.y, end.Position.x, end.Position.y)
						          + UnityEngine.Random.Range(_randomHMin, _randomHMax + 1);
						node.F = node.G + node.H; //F is the sum of the two
						node.Parent = currentNode; //Set the parent so we know where to trace back to
						_openList
							.Add(node); //Since we did all that work with the node needed (so we can later sort it), add it to our open list
					} //If a node with the same position as next is in the OPEN list, then we need to check if this new one is better than it
					else if (cost + node.H < node.F)
					{
						node.G = cost;
						node.F = node.G + node.H;
						node.Parent = currentNode;
					}
				}
			}

			//Path not found!--
			Log.Warn($"Path from {start.name} -> {end.name} is NOT Found! nodesVisited: {countVisitedNodes}");
			return new PathfinderItem[] { };
		}

		private int ComputeHScore(int x, int y, int targetX, int targetY)
		{
			return Mathf.Abs(targetX - x) +
			       Mathf.Abs(targetY - y); //We'll stay Diagonal free for our hex grid and use Manhattan distance
		}

		private PathfinderItem[] OrderPathFromLastNode(PathFinderNode endNode)
		{
			_orderPathStack.Clear();

			//We know that the start node has a value of 0 (or null reference) for G.
			var nextNode = endNode;
			while (nextNode.Parent != null)
			{
				_orderPathStack.Push(nextNode.Parent.GridObject.Near[nextNode.NextDir]);
				nextNode = nextNode.Parent;
			}

			_orderPathStack.Push(
				new PathfinderItem { GridObject = nextNode.GridObject, GridPos = nextNode.GridObject.Position });
			return _orderPathStack.ToArray();
		}

		private PathFinderNode[] GetLegalNearPoints(
			AGridObject source,
			AGridObject end,
			List<AGridObject> avoidPoints = null)
		{
			var nearNodes = source.Near.Values.Where(x => x.Type != PathfinderItem.Types.Out)
				.Where(x => x.Direction != PathfinderItem.Directions.TopLeft
						&& x.Direction != PathfinderItem.Directions.TopRight)
				.Where(x => x.Type != PathfinderItem.Types.Win || x.GridObject == end);
			if (avoidPoints != null) nearNodes = nearNodes.Where(x => !avoidPoints.Contains(x.GridObject));


			if (source.Position.y == end.Position.y)
				nearNodes = nearNodes.Where(x => x.Direction != PathfinderItem.Directions.BottomLeft
				                                 && x.Direction != PathfinderItem.Directions.BottomRight);

			var nearNodesArr = nearNodes.ToArray();

			var returnNodes = new PathFinderNode[nearNodesArr.Length];
			for (var i = 0; i < returnNodes.Length; i++)
			{
				returnNodes[i] = new PathFinderNode();
				returnNodes[i].NextDir = nearNodesArr[i].Direction;
				returnNodes[i].Pos = nearNodesArr[i].GridPos;
				returnNodes[i].GridObject = nearNodesArr[i].GridObject;
				returnNodes[i].H = returnNodes[i].NextDir switch
				{
					PathfinderItem.Directions.Right => 4,
					PathfinderItem.Directions.Left => 4,
					PathfinderItem.Directions.TopLeft => 8,
					PathfinderItem.Directions.TopRight => 8,
					_ => 0,
				};
			}

			return returnNodes;
		}

		#region VARS

		internal class PathFinderNode
		{
			public AGridObject GridObject;
			public Vector2Int Pos;
			public PathFinderNode Parent;
			public PathfinderItem.Directions NextDir;
			public int F;
			public int G;
			public int H;
		}

		[SerializeField]
		private int _randomHMin;

		[SerializeField]
		private int _randomHMax = 2;

		[SerializeField]
		private Vector2Int[] _2xNailsCoords;

		[Space]
		[SerializeField]
		private int _outNailsMinHeight = 5;

		[Range(0, 1)]
		[SerializeField]
		private float _goOutOnLoseChanse = .2f;

		[SerializeField]
		private GridNailsDoubleEffectContainer _doubleEffectsContainer;

		[SerializeField]
		private GridCupsTopContainer _cupsTopContainer;


		private readonly List<PathFinderNode> _openList = new();
		private readonly List<PathFinderNode> _closedList = new();

		private readonly List<GridNail> _startNails = new();
		private readonly List<GridNail> _allNails = new();
		private readonly List<GridNail> _doubleNails = new();
		private readonly List<GridNail> _borderNails = new();

		private readonly List<GridCup> _allCups = new();

		private readonly List<AGridObject> _needWinDoublePoints = new();
		private readonly List<AGridObject> _notTouchPoints = new();
		private readonly List<AGridObject> _notTouchStartPoints = new();

		private readonly List<PathfinderItem> _pathfinderPathList = new();

		private readonly List<AGridObject> _doublePointsToChoose = new();

		// Reusable collections for better memory management
		private readonly Stack<PathfinderItem> _orderPathStack = new();

		#endregion
	}
}
