/*
 * Shows the latest bets of one player from the model list P{_playerIndex}LastBets. It shows only
 * as many plates as fit the parent's height, capped at _maxPanels. It sizes a background to the
 * shown count, with _minPanels as the floor. On enable, and a frame after a screen-ratio change,
 * it measures the space, rebuilds the list and snaps the plates into place. A change to the model
 * list rebuilds it with an animated background resize. While the object is inactive, updates are
 * skipped, and the next enable catches up.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using SolreTec.Plinko.Data;
using org.ElvoMex.Core.Path;
using org.ElvoMex.Core.Utils;
using org.ElvoMex.Tools;
using org.ElvoMex.Tools.Lists;
using SolreTec.Plinko.Views.LastBets;
using UnityEngine;
using UnityEngine.UI;

namespace SolreTec.Plinko.Views.LastBets {
	public class LastBetsPlatesList : RectScaledItemsLinkedListPool<LastBetsPlate, LastBetStatisticalData> {

		#region EDITOR

		[SerializeField] private CanvasGroup _canvasGroup;
		[SerializeField] private RectTransform _backgroundTransform;
		[Space] [SerializeField] private float _titleSize;
		[SerializeField] private float _panelSize;
		[SerializeField] private float _panelSpaceSize;

		[Header("Settings")] [SerializeField] private int _playerIndex = 1;
		[SerializeField] private int _minPanels = 5;
		[SerializeField] private int _maxPanels = 15;
		[SerializeField] private float _backgroundTransformChangeTime = 0.25f;

		#endregion


		#region FIELDS

		/// <summary>
		/// Starts at -1, so Take yields no bets until CheckSize has measured the space.
		/// </summary>
		private int _currentPanelsBySize = -1;
		private List<LastBetStatisticalData> _betsToShow = new();
		/// <summary>
		/// Reused buffer for MoveAllForce, refilled on each call.
		/// </summary>
		private List<LastBetsPlate> _moveAllPlates = new(8);

		#endregion


		public LastBetsPlatesList() {
			AddEnable(OnEnableList);
		}

		protected override void BindOnStart() {
			base.BindOnStart();
			AutoBind("OnScreenRatioChanged", OnScreenRatioChanged);
			// The key is built from the player index, so each list follows only its own player's
			// bets.
			AutoBind(Constants.OnChanged($"P{_playerIndex}LastBets"), UpdateList);
			// Sets the background to the minimum height at once, with no animation.
			UpdateBackgroundSize(_minPanels, true);
		}

		#region UPDATE_LIST

		private void UpdateList() {
			UpdateList(false);
		}

		private void UpdateList(bool force) {
			//Wait for enable
			if (!gameObject.activeInHierarchy) {
				return;
			}

			_betsToShow.Clear();

			List<LastBetStatisticalData> lastBets = Model.Get($"P{_playerIndex}LastBets", (List<LastBetStatisticalData>)null);

			if (lastBets == null || lastBets.Count == 0) {
				// Hidden through alpha, not by deactivating, so the object stays active and later
				// updates still run.
				Hide();
				return;
			}

			Show();

			// Keeps the first _currentPanelsBySize entries. A count of zero or less gives none.
			_betsToShow.AddRange(lastBets.Take(_currentPanelsBySize));
			UpdateBackgroundSize(_betsToShow.Count, force);
			RefreshList(_betsToShow);
		}


		#endregion


		#region MOVEMENT

		public void Hide() {
			_canvasGroup.alpha = 0;
		}

		public void Show() {
			_canvasGroup.alpha = 1;
		}

		#endregion


		#region BACKGROUND_RESIZE

		private void UpdateBackgroundSize(int panelsCount, bool hard) {
			// Example with title 40, panel 60 and space 10: five panels need 40 + 300 + 40 = 380.
			// Fewer than _minPanels still sizes for _minPanels.
			int tempPanelsCount = Mathf.Max(_minPanels, panelsCount);
			float needBackgroundHeight = _titleSize + tempPanelsCount * _panelSize + (tempPanelsCount - 1) * _panelSpaceSize;
			float currentHeight = _backgroundTransform.sizeDelta.y;

			// Nothing to do when the height already matches, within a tolerance of float.Epsilon.
			if (currentHeight.FEquals(needBackgroundHeight, float.Epsilon)) {
				return;
			}

			if (hard) {
				_backgroundTransform.sizeDelta = _backgroundTransform.sizeDelta
				                                                     .SetY(needBackgroundHeight);
				return;
			}

			// Animates from the height read before the call to the target over
			// _backgroundTransformChangeTime.
			CreateNewPath(false).EasingLinear(_backgroundTransformChangeTime, 0,
			                                  1,
			                                  (progress) => {
				                                  _backgroundTransform.sizeDelta = _backgroundTransform.sizeDelta
				                                                                                       .SetY(Mathf.Lerp(
					                                                                                        currentHeight,
					                                                                                        needBackgroundHeight,
					                                                                                        progress));
			                                  });
		}

		private void CheckSize(bool hard) {
			// Both sizes zero would divide by zero below, so measuring is skipped.
			if (_panelSize == 0 && _panelSpaceSize == 0) {
				return;
			}

			// From title + n·panel + (n−1)·space ≤ height. Example: height 500, title 40, panel 60
			// and space 10 give (500 − 40 + 10) / 70 = 6.7, so 6 panels. A parent shorter than the
			// title gives zero or fewer.
			int fitsCount = Mathf.FloorToInt((((RectTransform)transform.parent).rect.height - _titleSize + _panelSpaceSize)
			                                 / (_panelSize + _panelSpaceSize));

			fitsCount = Mathf.Min(fitsCount, _maxPanels);


			_currentPanelsBySize = Mathf.Min(fitsCount, _maxPanels);

			// On the hard path, the list is rebuilt first, then the plates still shown are snapped
			// to their slots.
			if (hard || (_currentPanelsBySize != fitsCount)) {
				_currentPanelsBySize = fitsCount;
				UpdateList(hard);

				if (hard) {
					MoveAllForce();
				}
			}
		}


		private void MoveAllForce() {
			_moveAllPlates.Clear();
			// Only plates currently active are repositioned.
			_moveAllPlates.AddRange(GetListUI.Where((l) => l.GameObject.activeSelf));

			for (int i = 0; i < _moveAllPlates.Count; i++) {
				LastBetsPlate plate = _moveAllPlates[i];


				// Each plate is matched to its bet by EqualsItem. Its place in _betsToShow decides
				// its slot.
				int index = _betsToShow.FindIndex((data) => plate.EqualsItem(data));

				if (index < 0) {
					// Plates whose bet no longer fits or no longer exists are turned off.
					plate.gameObject.SetActive(false);
					continue;
				}

				plate.Moveable.MoveTo(GetPosItem(index), true, index);
			}
		}


		#endregion


		#region EVENTS

		private void OnScreenRatioChanged() {
			if (gameObject.activeInHierarchy == false) {
				return;
			}

			// The coroutine needs an active object, hence the check above.
			StartCoroutine(CheckSizeCoroutine(true));
		}

		private void OnEnableList() {
			// Registered in the constructor, so it runs on every enable and catches up on changes
			// skipped while inactive.
			CheckSize(true);
		}

		private IEnumerator CheckSizeCoroutine(bool hard) {
			// Waits one frame so the parent rect has its new size before it is measured.
			yield return null;
			CheckSize(hard);
		}

		#endregion
	}
}
