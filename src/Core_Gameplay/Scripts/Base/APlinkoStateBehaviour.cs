/*
 * Base for components that react to game state: on enable it schedules a short-delayed refresh
 * from the model's "State" entry, and bound state-change events go through OnStateChanged. Every
 * state reaches ApplyState, but status handlers run only when the status changes and is not
 * Unknown. Play calls SetPlayState once until a non-Play status resets the playing flag, and Win
 * calls SetWinState.
 */
using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
using SolreTec.Common.Internal.Middleware;
using ZalmeNo.Internal.Proto.Stellar;
using UnityEngine;

namespace SolreTec.Plinko.Base
{
	public abstract class APlinkoStateBehaviour : org.ElvoMex.Core.Binder
	{
		private PEventGameState _status;
		private MwGameState _stateCurrent;
		private CPath _pathBetToPlay;
		private bool _isPlaying;

		[SerializeField]
		private bool _setStateOnEnable = true;

		protected MwGameState StateCurrent => _stateCurrent;

		protected MwGameState StateModel => Model.Get<MwGameState>("State", null);

		protected APlinkoStateBehaviour()
		{
			AddEnable(EnableComponent);
		}

		protected override void BindOnStart()
		{
			base.BindOnStart();
			AutoBind<MwGameState>("OnStateChanged", OnStateChanged);
		}

		protected virtual void EnableComponent()
		{
			if (_setStateOnEnable)
				AddOne(RefreshState, 0.01f);
			
		}

		private void RefreshState()
		{
			if (StateModel != null)
			{
				OnStateChanged(StateModel);
			}
		}

		protected void OnStateChanged(MwGameState state)
		{
			_stateCurrent = state;
			ApplyState(state);

			// Repeated or Unknown statuses stop here, after ApplyState has already run for them.
			if (_status == state.Status || state.Status == PEventGameState.Unknown)
				return;

			_status = state.Status;
			PreApplyStatus(state.Status);
			_pathBetToPlay?.Clear();
			switch (state.Status)
			{
				case PEventGameState.Play:
					if (!_isPlaying)
					{
						_isPlaying = true;
						SetPlayState();
					}

					break;
				case PEventGameState.Win:
					SetWinState();
					break;
				default:
					Log.Error("Error: ArgumentOutOfRangeException = " + _status);
					break;
			}

			// Clearing the flag after the switch lets a later Play status call SetPlayState again.
			if (state.Status != PEventGameState.Play)
				_isPlaying = false;
		}

		protected virtual void ApplyState(MwGameState state)
		{
		}

		protected virtual void PreApplyStatus(PEventGameState gameStatus)
		{
		}

		protected abstract void SetPlayState();

		protected abstract void SetWinState();
	}
}
