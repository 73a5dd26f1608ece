/*
 * Lays out the grid's nails and cups on their RectTransforms from their grid positions. It uses
 * one set of spacings for horizontal orientation and another for vertical. It applies the layout
 * at start from the model's IsVerticalOrientation value. After that it re-applies it each time the
 * orientation event reports a different value.
 */
using System;
using System.Collections.Generic;
using org.ElvoMex.Core;
using SolreTec.Plinko.Views.GridObjects.Cups;
using SolreTec.Plinko.Views.GridObjects.Nails;
using UnityEngine;

namespace SolreTec.Plinko.Views.GridObjects {
	public class GridResizer : Binder {
		#region EDITOR

		/// <summary>
		/// Number of nails in row 0; each later row is taken to hold one more, which sets how each
		/// row is centred.
		/// </summary>
		[SerializeField] private int             _startRowNailsCount = 3;
		[SerializeField] private GridResizeSettings _horizontalSettings;
		[SerializeField] private GridResizeSettings _verticalSettings;

		#endregion


		#region CLASSES

		[Serializable]
		private struct GridResizeSettings {
			public float TopMargin;
			[Space] public float NailDistanceX;
			public float         NailDistanceY;
			[Space] public float CapDistanceX;
			public float         CapDistanceY;
		}

		#endregion


		#region FIELDS

		private bool _isInited;
		private bool _isVertical;
		private List<GridNail> _allNails = new List<GridNail>();
		private List<GridCup>  _allCups  = new List<GridCup>();

		#endregion


		protected override void BindOnStart() {
			base.BindOnStart();
			AutoBind<bool>("OnIsVerticalOrientationChanged", OnGameOrientationChanged);

			// Forced, so the layout is applied even when the stored flag already matches the model
			// value.
			SetGameOrientation(Model.Get("IsVerticalOrientation", false), true);
		}

		private void OnGameOrientationChanged(bool isVertical) {
			SetGameOrientation(isVertical, false);
		}

		private void SetGameOrientation(bool isVertical, bool force) {
			// Skips repeated events carrying the same orientation.
			if (!force && isVertical == _isVertical) {
				return;
			}

			_isVertical = isVertical;
			TryInit();

			if (isVertical) {
				Resize(_verticalSettings);
			}
			else {
				Resize(_horizontalSettings);
			}
		}

		[ExecuteAlways]
		private void TryInit() {
			if (_isInited) {
				return;
			}

			// Nails and cups are gathered once, inactive ones included, and cached for every later
			// resize. Objects added afterwards are not laid out.
			_isInited = true;

			_allNails.Clear();
			GetComponentsInChildren(true, _allNails);
			_allCups.Clear();
			GetComponentsInChildren(true, _allCups);
		}

		[ExecuteAlways]
		private void Resize(GridResizeSettings resizeSettings) {
			float tempPos;
			float topPos = 0f;
			int maxXPosition = 0;
			int maxYPosition = 0;
			foreach (GridNail nail in _allNails) {
				Vector2Int position = nail.Position;
				if (position.x > maxXPosition) {
					maxXPosition = position.x;
				}

				if (position.y > maxYPosition) {
					maxYPosition = position.y;
				}

				// Centres row y, which holds start+y nails. Example with a start count of 3: row 0
				// has x 0 to 2 and centre 1, so the nails sit at -1, 0 and 1 times NailDistanceX.
				// Row 1 has centre 1.5, giving -1.5 to 1.5.
				tempPos = (position.x - (_startRowNailsCount + position.y - 1) * 0.5f) * resizeSettings.NailDistanceX;
				topPos = resizeSettings.TopMargin - position.y * resizeSettings.NailDistanceY;

				((RectTransform)nail.transform).anchoredPosition = new Vector2(tempPos, topPos);
			}

			// All cups share one row, CapDistanceY below the lowest nail row.
			topPos = resizeSettings.TopMargin - maxYPosition * resizeSettings.NailDistanceY - resizeSettings.CapDistanceY;

			foreach (GridCup cup in _allCups) {
				// Cups are centred as if their x runs from 0 to maxX-1, using the widest nail x.
				// Example: maxX 4 centres cups 0 to 3 at -1.5 to 1.5 times CapDistanceX.
				tempPos = (cup.Position.x - (maxXPosition - 1) * 0.5f) *
				          resizeSettings.CapDistanceX;

				((RectTransform)cup.transform).anchoredPosition = new Vector2(tempPos, topPos);
			}
		}
	}
}
