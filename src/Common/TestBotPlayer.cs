/*
 * Drives one bot-controlled player in automated test play. The constructor wires a TestGameStats
 * whose every recorded stat is written to the FastLogger, and it publishes those stats to the
 * shared DynamicModel. Init builds or reuses the player's FSM, registers it in the model's shared
 * "playerfsms" list, creates the per-player contexts and schedules the FSM's start. After that,
 * UpdateThis ticks the FSM once per frame and tells the subclass whenever the FSM's state name
 * changes, and game events are passed into the FSM as "OnGameEvent".
 */
using System;
using System.Collections.Generic;
using org.ElvoMex.Core;
using org.ElvoMex.Core.FiniteStateMachine;
using org.ElvoMex.Core.Model;
using SolreTec.Common;
using SolreTec.Common.Internal.Middleware;
using SolreTec.Common.SingleGames;
using SolreTec.GameStats;

namespace SolreTec.TestBots
{
	public abstract class TestBotPlayer:SimpleBehaviourTool
	{
		private string              _lastFsmPlayerState;
		private FastLogger          _logger;
		private TestBotGameClient   _gameClient;
		private int                 _place;

		/// <summary>
		/// Created in the constructor with LogAction as its callback, so each AddStat or
		/// AddTimedAction call is also logged with this player's account, token and index.
		/// </summary>
		public GameStats.GameStats Stats;

		protected FSM      Fsm         { get; private set; }
		public    int      Place      => _place;

		/// <summary>
		/// Reads the model key built from the player index, e.g. index 2 reads "P2BalanceReal".
		/// </summary>
		public long    BalanceReal => Model.GetLong($"P{PlayerIndex}BalanceReal");

		protected DynamicModel Model { get; private set; }

		/// <summary>
		/// Holds the last FSM state name that UpdateThis saw; a subclass that sets it changes
		/// whether the next tick counts as a state change.
		/// </summary>
		protected string LastPlayerState
		{
			get => _lastFsmPlayerState;
			set => _lastFsmPlayerState = value;
		}

		protected int PlayerIndex;

		/// <summary>
		/// Place and PlayerIndex get the same value here; the stats object is stored in the model
		/// under a key such as "P1GameStats" for place 1.
		/// </summary>
		public TestBotPlayer(int place, DynamicModel model, TestBotGameClient gameClient, FastLogger logger)
		{
			Model       = model;
			_logger     = logger;
			_place      = place;
			Stats       = new TestGameStats(LogAction);
			Model.Set($"P{place}GameStats", Stats);
			_gameClient = gameClient;
			PlayerIndex = place;
		}

		public abstract void OnStateChanged(MwGameState state);

		/// <summary>
		/// Must run before UpdateThis does any work and before OnGameEvent is called, since both
		/// use Fsm and OnGameEvent does not check it for null.
		/// </summary>
		public void Init()
		{
			InitFsm(_place);
		}

		/// <summary>
		/// Does nothing until Init has created the FSM; it compares the FSM's state name after both
		/// updates so one transition is reported only once.
		/// </summary>
		public void UpdateThis(float time)
		{
			if (Fsm == null)
				return;
			Fsm.DoUpdate(time);
			DoUpdate(time);
			var s = Fsm.CurrentStateName;
			if (_lastFsmPlayerState!=s)
				SetNewStateName(s);
		}

		public void OnGameEvent(MwGameEvent ev)
		{
			Fsm.Invoke("OnGameEvent",ev);
		}

		/// <summary>
		/// Calling this again replaces the old FSM in the shared list instead of adding a
		/// duplicate, because the current Fsm is removed first. CreatePlayerFsm runs as an argument
		/// on every call, even when the model already holds an FSM under this player's field.
		/// </summary>
		protected virtual void InitFsm(int playerIndex)
		{
			var fsms = Model.GetList<FSM>( "playerfsms", new List<FSM>());
			fsms.Remove(Fsm);
			Fsm = Model.Get<FSM>(CommonUtils.Field(playerIndex, "PlayerFsm"), CreatePlayerFsm(playerIndex));
			Fsm.Name = $"Player{playerIndex}";
			fsms.Add(Fsm);
			Model.Set(CommonUtils.Field(playerIndex, "PlayerFsm"), Fsm);
			// The list is set silently and then refreshed once, so listeners get one notification
			// after the list is complete.
			Model.SilentSet("playerfsms", fsms);
			Model.Refresh("playerfsms");
			CreateContexts(playerIndex, Model, Fsm);
			// Stops whatever the Path was running, then queues the FSM's start on it so "Init"
			// starts from the Path rather than inline.
			Path.StopPath();
			Path.Action(() => Fsm.Start("Init"));
		}
		
		protected abstract FSM CreatePlayerFsm(int playerIndex);

		/// <summary>
		/// Cash and input contexts are built first because the stats and bet-control contexts take
		/// them as arguments; the default stats factory ignores the fsm argument.
		/// </summary>
		protected virtual void CreateContexts(int playerIndex, DynamicModel model, FSM fsm)
		{
			var cashCtx = CreatePlayerContextCash(playerIndex, model);
			var inputCtx = CreatePlayerContextInput(playerIndex, model);
			model.Set(CommonUtils.Field(playerIndex, "PlayerContextCash"), cashCtx);
			model.Set(CommonUtils.Field(playerIndex, "PlayerContextInput"), inputCtx);
			model.Set(CommonUtils.Field(playerIndex, "PlayerContextStats"), CreatePlayerContextStats(playerIndex, model, cashCtx, fsm));
			model.Set(CommonUtils.Field(playerIndex, "PlayerContextBetControl"), CreatePlayerContextBetControl(playerIndex, model, cashCtx, inputCtx));
		}

		protected virtual PlayerContextCash CreatePlayerContextCash(int playerIndex, DynamicModel model) => new PlayerContextCash(playerIndex, model);

		protected virtual PlayerContextInput CreatePlayerContextInput(int playerIndex, DynamicModel model) => new PlayerContextInput(playerIndex, model);

		protected virtual PlayerContextStats CreatePlayerContextStats(int playerIndex, DynamicModel model, PlayerContextCash cash, FSM fsm) => new PlayerContextStats(playerIndex, model, cash);

		protected virtual PlayerContextBetControl CreatePlayerContextBetControl(int playerIndex, DynamicModel model, PlayerContextCash cash, PlayerContextInput input) => new PlayerContextBetControl(playerIndex, model, cash, input);


		/// <summary> Для отправки в телеметрию значений всех подсчитвыаемых сейчас значений </summary>
		protected virtual string CollectCommonData()
		{
			return $"[Balance={BalanceReal}]";
		}

		private void LogAction(string key, long value)
		{
			_logger.Info(_gameClient.AccountId, _gameClient.TokenHex, PlayerIndex, key, value, CollectCommonData());
		}
		
		/// <summary>
		/// Stopping the Path cancels sequences that belong to the previous state before the
		/// subclass reacts to the new one.
		/// </summary>
		private void SetNewStateName(string stateName)
		{
			_lastFsmPlayerState = stateName;
			Path.StopPath();
			PlayerStateUpdated(stateName);
		}

		protected abstract void PlayerStateUpdated(string newPlayerState);
	}

	public class TestGameStats : GameStats.GameStats
	{
		private Action<string, long> _addCallback;

		public TestGameStats(Action<string, long> addCallback)
		{
			_addCallback = addCallback;
		}

		/// <summary>
		/// The callback runs before the base update, so a value is logged even when resetOldValue
		/// replaces the stored one.
		/// </summary>
		public override void AddStat(string stat, long value, bool resetOldValue = false)
		{
			_addCallback?.Invoke(stat, value);
			base.AddStat(stat, value, resetOldValue);
		}

		public override void AddTimedAction(string stat, string action, long value = 0, bool resetOldValue = false, bool isNotResetTimer = false)
		{
			// The logged key joins stat and action with an underscore, e.g. stat "Bet" and action
			// "Start" log as "Bet_Start".
			_addCallback?.Invoke($"{stat}_{action}", value);
			base.AddTimedAction(stat, action, value, resetOldValue, isNotResetTimer);
		}
	}
}
