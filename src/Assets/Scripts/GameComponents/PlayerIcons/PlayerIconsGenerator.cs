/*
 * Produces invented player icon entries at random intervals and publishes each one through the
 * "OnNewIconData" event. Spawning runs in the per-frame update, in Play state or always when
 * _alwaysPlaying is set, and only once the "BetArray" model value has been read. Each time
 * _nextIconTime passes, a weighted option decides how many icons to emit and how long to wait
 * before the next batch. Entering Play restarts the timer at _pauseOnStart seconds, so icons do
 * not appear immediately.
 */
using System;
using SolreTec.Common;
using SolreTec.Common.Internal.Middleware;
using SolreTec.Common.Utils;
using ZalmeNo.Internal.Proto;
using SolreTec.GameComponents.Models;
using SolreTec.GameComponents.Models.Serializable;
using UnityEngine;

using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
using org.ElvoMex.Tools;
using org.ElvoMex.Tools.Models.Serializable;
using Stellar = ZalmeNo.Internal.Proto.Stellar;


namespace SolreTec.GameComponents.PlayerIcons {
	public class PlayerIconsGeneratorLogic : Binder {

		// ==============  CONSTS  ==============

		// ==============  FIELDS  ==============

		[SerializeField] private bool _setStateOnEnable = true;
		[SerializeField] private float _pauseOnStart = 2f;

		/// <summary>
		/// When set, state changes only restart the start pause and spawning never stops.
		/// </summary>
		[SerializeField] private bool _alwaysPlaying;
		[SerializeField, Space] private IconsGeneratorOptions[] _generatorOptions;
		[SerializeField, Space, Range(0f, 1f)] private float _rewardProbability = 0.5f;

		private bool                     _isPlayState;

		private Stellar.PEventGameState      _status;
		private DateTime                     _nextIconTime       = DateTime.UtcNow;
		private CPath                        _pathBetToPlay;
		/// <summary>
		/// Multipliers for invented rewards; smaller ones are favored by weighting each with 1/x.
		/// </summary>
		private int[]                        _possibleBetMults   = {1, 2, 5, 10};

		// ==============  PROPERTIES  ==============
		
		protected MwGameState StateModel => Model.Get<MwGameState>("State");
		
		protected int[] _betArray;
		/// <summary>
		/// Spawning waits until the bet array has been read from the model.
		/// </summary>
		protected virtual bool IsInited => _betArray != null;
		protected virtual int[] PossibleBetMults => _possibleBetMults;

		// ==============  EVENTS  ==============

		// ==============  METHODS  ==============

		public PlayerIconsGeneratorLogic () {
			AddUpdate(UpdateThis);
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

		protected override void BindOnStart() {
			base.BindOnStart();

			if (_alwaysPlaying) {
				_isPlayState = true;
			} else {
				AutoBind<MwGameState>("OnStateChanged", OnStateChanged);
				var state = Model.Get<MwGameState>("State");
				_isPlayState = state != null && state.Status == Stellar.PEventGameState.Play;
			}

			AutoBind(Constants.OnChanged("BetArray"), OnBetArrayChanged);
			OnBetArrayChanged();
		}

		private void OnBetArrayChanged () {
			_betArray = Model.Get<int[]>("BetArray");
		}

		protected void OnStateChanged(MwGameState state) {
			if (_alwaysPlaying) {
				_nextIconTime = DateTime.UtcNow.Add(TimeSpan.FromSeconds(_pauseOnStart));
				return;
			}

			// Repeated statuses and Unknown are ignored, so only real status transitions restart
			// the pause.
			if (_status == state.Status || state.Status == Stellar.PEventGameState.Unknown) return;

			_status = state.Status;
			_pathBetToPlay?.Clear();
			if (state.Status == Stellar.PEventGameState.Play) {
				if (!_isPlayState) {
					_isPlayState = true;
					_nextIconTime = DateTime.UtcNow.Add(TimeSpan.FromSeconds(_pauseOnStart));
				}
			} else {
				_isPlayState = false;
			}
		}

		private void UpdateThis () {
			if (!_alwaysPlaying && !_isPlayState) return;
			if (!IsInited) return;

			if (_nextIconTime.Subtract(DateTime.UtcNow).TotalSeconds > 0) return;

			var option = _generatorOptions.RandomElementByWeight(x => x.Probability);

			for (var i = 0; i < option.IconsCount; ++i) {
				SpawnLocalIcon();
			}

			// Random.Range on floats includes both ends, so the delay lies between MinNextIconTime
			// and MaxNextIconTime seconds.
			_nextIconTime = DateTime.UtcNow.Add(TimeSpan.FromSeconds(UnityEngine.Random.Range(option.MinNextIconTime, option.MaxNextIconTime)));
		}

		private void SpawnLocalIcon() {
			// Integer Random.Range excludes its upper bound, so Place is 0 to 8 and ClientType is
			// 1 to 3.
			var iconData = new MwIconPlaceData {
				Place      = UnityEngine.Random.Range(0, 9),
				ClientType = (SolreTec.Internal.Proto.GalleNo.PClientType) UnityEngine.Random.Range(1, 4)
			};

			if (RandomUtils.RandomBool(_rewardProbability)) {
				// Bets are weighted by 1/x, so with bets 1 and 10 the bet of 1 gets ten times the
				// weight. Example: a bet of 10 with a multiplier of 5 gives a reward of 50 through
				// GetReward.
				var bet = _betArray.RandomElementByWeight(x => 1f / x);
				var mult = PossibleBetMults.RandomElementByWeight(x => 1f / x);
				var reward = GetReward(bet, mult);

				iconData.Win = reward;
				iconData.Currency = Model.GetString("Currency");
				iconData.Format = Model.GetString("ValueFormat");
			}

			// The false flag marks the entry as not forced, so a full view queue may drop it.
			Model.EventManager.Invoke("OnNewIconData", iconData, false);
		}

		protected virtual int GetReward (int betBase, int multBase) {
			return betBase * multBase;
		}

// ==============  INNER & NESTED  ==============

		[Serializable]
		private class IconsGeneratorOptions {
			public float MinNextIconTime = 0.1f;
			public float MaxNextIconTime = 0.4f;

			public int IconsCount = 1;
			/// <summary>
			/// Relative weight of this option in the weighted pick made each update.
			/// </summary>
			public float Probability = 0.5f;
		}

	}

}
