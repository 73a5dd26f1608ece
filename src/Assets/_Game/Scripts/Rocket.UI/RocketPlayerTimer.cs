/*
 * Shows a per-player countdown panel that opens and closes with the player state and the game
 * phase. Phase changes from the base class start the timer with the remaining phase time. Player
 * states pushed through SetState pick a colour set from the states list and decide whether the
 * panel opens or closes. Opening and closing go through the open and close animations, and
 * _isOpened stops either one from replaying.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RocketGame.Game;
using RocketGame.Graph;
using RocketGame.UI.State;
using SolreTec.Common.GameComponents;
using UnityEngine;
using UnityEngine.UI;
using org.ElvoMex.Tools.Anims.AnimCore;

namespace RocketGame.UI
{
	public class RocketPlayerTimer : ARocketStateBehaviour, IPlayerStateSubscriber
	{
		/// <summary>
		/// Colour pair applied while the player state is one of types; when several entries list a
		/// state, the first one wins.
		/// </summary>
		[Serializable]
		class PilotPlayerTimerData
		{
			public List<EPilotPlayerStateType> types;
			public Color TextColor;
			public Color BgColor;
		}

		[SerializeField] private TMPro.TMP_Text textTimer;
		[SerializeField] private SimpleTimer timer;
		[SerializeField] private List<PilotPlayerTimerData> states;
		[SerializeField] private AxAnim open;
		[SerializeField] private AxAnim close;
		[SerializeField] private AxAnim changeState;
		[SerializeField] private Image bg;
		private PilotPlayerTimerData _currentState;
		private EPilotPlayerStateType _currentStatus;
		/// <summary>
		/// Tracks whether the open animation has played, so repeated open or close requests are
		/// ignored.
		/// </summary>
		private bool _isOpened;

		public RocketPlayerTimer()
		{
			AddAwake(AwakeThis);
		}

		private void AwakeThis()
		{
			// A hard close plays the close animation even though _isOpened starts false, so the
			// panel starts hidden.
			CloseAnim(true);
		}

		protected override void SetBetStatus()
		{
			// The remaining phase time is divided by 1000 for the timer, e.g. a gap of 5000 gives
			// 5.0.
			timer.Play((StateCurrent.EndTime - StateCurrent.CurrentTime) / 1000d);
			CheckNeedShow();
		}

		protected override void SetPlayStatus()
		{
			Stop();
		}

		protected override void SetLoseStatus()
		{
			timer.Play((StateCurrent.EndTime - StateCurrent.CurrentTime) / 1000d);
			CheckNeedShow();
		}

		public void SetSkin(EPilotPlayerStateType statusType)
		{
			_currentStatus = statusType;
			// _currentStatus is stored before this check, so CheckNeedShow uses the newest status
			// even when the colour set stays the same and this method returns early.
			var newState = states.FirstOrDefault(s => s.types.Contains(statusType));
			if (newState == null || _currentState == newState)
			{
				return;
			}

			_currentState = newState;

			switch (statusType)
			{
				case EPilotPlayerStateType.BetPoint:
				case EPilotPlayerStateType.WinPoint:
				{
					Stop();
					Path.StopPath();
					Path.Wait(1.5f);
				}
					break;
			}

			CheckNeedShow();
		}

		#region IPlayerStateSubscriber impl

		public void SetState(EPilotPlayerStateType state)
		{
			SetSkin(state);
		}

		#endregion

		private void CheckNeedShow()
		{
			if (_currentState == null)
			{
				return;
			}

			switch (_currentStatus)
			{
				case EPilotPlayerStateType.Empty:
				case EPilotPlayerStateType.Ready:
				case EPilotPlayerStateType.Play:
				case EPilotPlayerStateType.Win:
				case EPilotPlayerStateType.Jp:
				{
					Stop();
				}
					break;
				case EPilotPlayerStateType.WaitPlay:
				case EPilotPlayerStateType.WinInfo:
				case EPilotPlayerStateType.Lose:
				{
					Path.StopPath();
					// Pending steps on Path are dropped before the open is queued on it.
					Path.Action(OpenAnim);
				}
					break;
			}
		}

		private void Stop()
		{
			CloseAnim();
		}

		private void OpenAnim()
		{
			// The panel stays closed while the game is in Play. The colours come from
			// _currentState, which CheckNeedShow has already checked for null.
			if (_isOpened || StateCurrent.Status == ZalmeNo.Internal.Proto.Stellar.PEventGameState.Play)
			{
				return;
			}

			textTimer.color = _currentState.TextColor;
			bg.color = _currentState.BgColor;
			_isOpened = true;
			open.Play();
		}

		private void CloseAnim(bool hard = false)
		{
			if (!_isOpened && !hard)
			{
				return;
			}

			_isOpened = false;
			close.Play();
		}
	}
}
