/*
 * Queues incoming player icon data and shows it on a fixed set of slots using pooled icon views.
 * Entries arrive through the "OnNewIconData" event. CheckIcons then fills as many free slots as
 * allowed, and each icon frees its slot and returns to the pool when its show sequence ends. Icons
 * are shown only in Play state, or always when _alwaysPlaying is set. Besides running again when
 * an icon ends, CheckIcons schedules itself every half second through a new path, so queued data
 * keeps draining.
 */
using System.Collections.Generic;
using SolreTec.Common.Internal.Middleware;
using SolreTec.Common.Utils;
using SolreTec.ObjectPool;
using ZalmeNo.Internal.Proto;
using SolreTec.GameComponents.Models;
using SolreTec.GameComponents.Models.Serializable;
using UnityEngine;
using UnityEngine.UI;

using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
using org.ElvoMex.Tools;
using org.ElvoMex.Tools.Lists;
using org.ElvoMex.Tools.Models.Serializable;
using Stellar = ZalmeNo.Internal.Proto.Stellar;


namespace SolreTec.GameComponents.PlayerIcons {

	public class PlayerIconsListView : Binder {
	
		// ==============  CONSTS  ==============



		// ==============  FIELDS  ==============

		[SerializeField] private bool _setStateOnEnable = true;
		[SerializeField] private float _pauseOnStart = 2f;

		[SerializeField] private bool _alwaysPlaying;
		[SerializeField, Space] private RectTransform[] _iconsPositions;
		[SerializeField] private PlayerIconViewBase _iconViewPrefab;
		
		/// <summary>
		/// Entries that are not forced are dropped once this many are waiting in the queue.
		/// </summary>
		[SerializeField, Space] private int _maxIconsInQueue   = 20;
		/// <summary>
		/// Caps how many icons a single CheckIcons pass starts.
		/// </summary>
		[SerializeField] private int _maxIconsAtOnce = 6;

		private Queue<MwIconPlaceData>   _iconsDataQueue = new Queue<MwIconPlaceData>(4);
		private List<RectTransform>      _freeIconsPosition = new List<RectTransform>(8);
		private List<RectTransform>      _occupiedIconsPosition = new List<RectTransform>(8);

		private GameObjectPool<PlayerIconViewBase> _iconsPool;

		private bool 						 _isPlayState;

		private Stellar.PEventGameState _status;
		private CPath _pathBetToPlay;
		
		// ==============  PROPERTIES  ==============

		public int IconsDataQueueCount => _iconsDataQueue.Count;
		protected MwGameState StateModel => Model.Get<MwGameState>("State");
		
		// ==============  EVENTS  ==============

		// ==============  METHODS  ==============

		public PlayerIconsListView () {
			AddAwake(AwakeThis);
			AddEnable(EnableComponent);
		}

		protected virtual void EnableComponent() {
			if (_setStateOnEnable) {
				AddOne(RefreshState);
			}
		}

		private void RefreshState() {
			if (StateModel != null) {
				OnStateChanged(StateModel);
			}
		}

		private void AwakeThis () {
			_iconsPool = new GameObjectPool<PlayerIconViewBase>(_iconViewPrefab, transform);
			_iconsPool.PreloadAsync(10, 10);

			// Every slot starts free; slots then move between the free and occupied lists as icons
			// use them.
			_freeIconsPosition.AddRange(_iconsPositions);
		}
	
		protected override void BindOnStart() {
			base.BindOnStart();

			if (_alwaysPlaying) {
				_isPlayState = true;
			} else {
				AutoBind<MwGameState>("OnStateChanged", OnStateChanged);
				var state = Model.Get<MwGameState>("State");
				_isPlayState = state != null && state.Status == Stellar.PEventGameState.Play;
			}

			AutoBind<MwIconPlaceData, bool>("OnNewIconData", AddIconDataToQueue);
		}
	
		protected void OnStateChanged(MwGameState state) {
			if (_alwaysPlaying) {
				CheckIcons();
				return;
			}

			// Repeated statuses and Unknown are ignored; only a switch into Play starts showing
			// queued icons.
			if (_status == state.Status || state.Status == Stellar.PEventGameState.Unknown) return;

			_status = state.Status;
			_pathBetToPlay?.Clear();
			if (state.Status == Stellar.PEventGameState.Play) {
				if (!_isPlayState) {
					_isPlayState = true;
					CheckIcons();
				}
			} else {
				_isPlayState = false;
			}
		}

		private void AddIconDataToQueue(MwIconPlaceData iconData, bool force) {
			// Forced entries bypass the queue limit, and CheckIcons runs whether or not the entry
			// was kept.
			if (force || _iconsDataQueue.Count < _maxIconsInQueue) {
				_iconsDataQueue.Enqueue(iconData);
			}
			CheckIcons();
		}

		private void CheckIcons() {
			if (!_alwaysPlaying && !_isPlayState) return;
			if (_iconsDataQueue.Count == 0) return;
			if (_freeIconsPosition.Count == 0) return;

			// Example: 10 queued entries, 3 free slots and a cap of 6 give 3 icons now; the rest
			// wait for freed slots.
			var iconsCount = Mathf.Min(_iconsDataQueue.Count, _freeIconsPosition.Count, _maxIconsAtOnce);

			if (iconsCount > 0) {
				for (var i = 0; i < iconsCount; ++i) {
					ShowIcon();
				}
			}

			CreateNewPath().Wait(0.5f).Action(CheckIcons);
		}

		private void ShowIcon() {
			var nextIconPos = _freeIconsPosition.RandomElement(true);
			_occupiedIconsPosition.Add(nextIconPos);

			var iconData = _iconsDataQueue.Dequeue();

			var nextIcon = _iconsPool.Rent();
			// The icon is parented to the slot and then zeroed locally, so it sits at the slot's
			// origin.
			nextIcon.transform.SetParent(nextIconPos, true);
			nextIcon.transform.localPosition = Vector3.zero;
			// SetData must come before ShowIcon, which reads the stored win to choose the hold
			// time.
			nextIcon.SetData(iconData);
			nextIcon.ResetGraphic();

			nextIcon.ShowIcon(() => {
				// The slot goes back to the free list only if it was still marked occupied, so it
				// is never added twice.
				if (_occupiedIconsPosition.Remove(nextIconPos)) _freeIconsPosition.Add(nextIconPos);

				_iconsPool.Return(nextIcon);
				CheckIcons();
			});
		}

// ==============  INNER & NESTED  ==============

	}

}
