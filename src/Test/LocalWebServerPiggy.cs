/*
 * Runs a round-based piggy-bank betting game inside Unity and answers web-module requests locally.
 * RequestHandle passes each request to HandlePiggyRequest, which picks a handler by method name
 * and then attaches the phase, jackpots and all balances to the response. Each round starts in
 * Play with a random life; successful hits use up that life, and lost bets feed a bank. When the
 * life reaches zero, the bank is split among the places that bet, the state switches to Win for
 * WIN_TIME seconds, and then a new round begins. Every state change calls the callback set in
 * Start, which raises OnReceiveEvent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using org.ElvoMex.Tools.Extensions;
using UniRx;
using log4net;
using org.ElvoMex.Tools.Internal;
using SolreTec.Common.Internal.LocalServer;
using SolreTec.Common.Utils;

using UnityEngine;
using ZalmeNo.Internal.Proto.Stellar;
using ZentaVik.Internal.Proto;
using SolreTec.Internal.Proto.GalleNo;
using static org.ElvoMex.Core.Settings;


namespace SolreTec.Piggy.Test
{
    /// <summary>
    /// The GameObject is active only while the global "LocalServerEnable" flag is set, and each
    /// activation starts a fresh round.
    /// </summary>
    public class LocalWebServerPiggy : AWebGameLocalServer
    {

        [Header("TEST")]
        [SerializeField]
        private string _format = "{credits:pt(cur,0.01)}{currency}";

        [SerializeField]
        private int _jpRate = 100;

        [SerializeField]
        private int _jpPlace = 3;

        [SerializeField]
        private bool _enableState = true;

        /// <summary>
        /// Random.Range with int bounds excludes the maximum, so the default (5, 15) gives a life
        /// of 5 to 14 successful hits.
        /// </summary>
        [SerializeField] 
        private Vector2Int _piggyMinMaxLife = new Vector2Int(5, 15);

        /// <summary>
        /// Percent chance that a hit succeeds. The roll is 0 to 99, so 50 succeeds on 50 of the 100
        /// values.
        /// </summary>
        [SerializeField] 
        [Range(0f, 100f)]
        private int _betChanse = 50;

        [Space]
        [SerializeField]
        [Range(0f, 100f)]
        private uint _energyLossPerTick = 1; // По дефолту потеря 1% в тик

        /// <summary>
        /// Converted to seconds in StartEnergyCounter: 200 ms becomes a 0.2 s wait.
        /// </summary>
        [SerializeField]
        private uint _tickIntervalMs = 200; // По дефолту тик происходит раз в 200мс

        [Space]
        [Header("ReadOnly")]
        public ulong Id;
        public PEventGameState State;
        /// <summary>
        /// Successful hits left in the current round. Reaching zero ends the round.
        /// </summary>
        public long PiggyLife;
        /// <summary>
        /// Sum of the bets lost this round. It is split among the betting places when the round
        /// ends.
        /// </summary>
        public ulong PiggyWinBank;
        public GameDataHoldRuntime<ulong, PLocalJackpot> Jackpots = new GameDataHoldRuntime<ulong, PLocalJackpot>();
        public Queue<PGameEvent> GameEvent = new Queue<PGameEvent>();
        private Action _updateStateCallback;

        private List<ulong> _betValues;
        private ulong _eventId;
        private ulong _betId;
        /// <summary>
        /// Multipliers for a successful hit. A bet of 200 with multiplier 4 gives a win of 800.
        /// </summary>
        private readonly int[] _betMults = { 1, 1, 1, 2, 2, 4 };
        private List<ulong> _bets = new List<ulong>
        {
            100, 200, 500, 1000, 2000, 5000, 10000
        };

        /// <summary>
        /// Places that hit this round, in the order of their first hit. The last place in the list
        /// receives the remainder of the bank.
        /// </summary>
        private List<uint> _bettedPlaces = new List<uint>();
        /// <summary>
        /// Each place's share of the bank, kept until that place claims it with take_bank_break.
        /// </summary>
        private Dictionary<uint, ulong> _winBankDistribution = new Dictionary<uint, ulong>();
        /// <summary>
        /// One unclaimed successful hit per place. A new success overwrites an earlier one that was
        /// not taken.
        /// </summary>
        private Dictionary<uint, PPiggyPlaceResponse> _activeBets = new Dictionary<uint, PPiggyPlaceResponse>();

        private Dictionary<uint, float> _energy = new Dictionary<uint, float>();
        private Coroutine _energyCounterCoroutine;

        private const float WIN_TIME = 5;

        
        private void Start()
        {
            // Registers UpdateState so that SendState raises OnReceiveEvent.
            SetInfo(UpdateState, _bets);
            // Applies the flag right away, then again on each later event with the same name.
            OnLocalServerEnableChanged();
            GlobalModel.EventManager.Bind(nameof(OnLocalServerEnableChanged), OnLocalServerEnableChanged);
        }

        private void OnEnable()
        {
            // OnEnable runs on every reactivation, so each enable starts a new round.
            StartGameCoroutine();
        }

        private void StartGameCoroutine()
        {
            MainThreadDispatcher.SendStartCoroutine(StartGame());
        }

        private void OnDisable()
        {
            // Stops the energy counter, which was started with this component's StartCoroutine.
            StopAllCoroutines();
        }
        
        private void OnDestroy()
        {
            GlobalModel.EventManager.UnBind(nameof(OnLocalServerEnableChanged), OnLocalServerEnableChanged);
        }

        private void OnLocalServerEnableChanged()
        {
            gameObject.SetActive(GlobalModel.GetBool("LocalServerEnable", false));
        }

        /// <summary>
        /// Every response gets code 200 and a fresh transaction GUID, and balances are appended
        /// even when the method is empty or unknown.
        /// </summary>
        public override PWebModuleResponse RequestHandle(PWebModuleRequest request)
        {
            if (request == null)
            {
                throw new NullReferenceException("Request null");
            }

            PWebModuleResponse response = new PWebModuleResponse
            {
                Code = 200,
                Trx = Guid.NewGuid().ToString(),
            };

            HandlePiggyRequest(request, response);

            InsertBalances(response);

            return response;
        }

        private void HandlePiggyRequest(PWebModuleRequest request, PWebModuleResponse response)  
		{
            // With no method, the response carries no PiggyResponse, state or jackpots, only
            // balances.
            if (string.IsNullOrEmpty(request.Method)) 
			{
                return;
			}

            response.PiggyResponse = new PPiggyResponse();

			// An unknown method still gets an empty PiggyResponse plus the state and jackpots.
			switch (request.Method) 
			{
                case "init":
                    InsertInfo(response);
                    InsertPiggyInit(request, response);
                    break;

                case "hit":
                    HandleHit(response, request);
                    break;


                case "take":
                    HandleTake(response, request, true);
                    break;

                case "take_bank_break":
                    HandleTakeBankBreak(response, request);
                    break;
			}

            InsertGeneratorState(response);


            // Jackpots are seeded lazily, on the first request that has a method.
            if (Jackpots.LoadAllData().Count == 0)
            {
                InitJp();
            }

            response.LocalJackpots = new PLocalJackpots();
            response.LocalJackpots.Jackpots.AddRange(Jackpots.LoadAllData().Values);
        }

		private void HandleHit(PWebModuleResponse response, PWebModuleRequest request) 
		{
			uint place = request.Place;
            ulong bet = request.Bet;

            // A hit is accepted only in Play while the round still has life.
            if (State != PEventGameState.Play)
            {
                throw new GameTcpException<PPiggyStatus>(PPiggyStatus.WrongState, "wrong phase for action");
            }

            if (PiggyLife <= 0)
			{
                throw new GameTcpException<PPiggyStatus>(PPiggyStatus.WrongState, "wrong phase for action");
			}

            PBalance balance = Balances.Balances.LoadData(place);

            // The full bet must be covered even on a success, because that case takes nothing from
            // the balance until take.
            if (balance.Value < bet)
            {
                throw new GameTcpException<PPiggyStatus>(PPiggyStatus.InsufficientBalance, "");
            }

            if (!_bettedPlaces.Contains(place))
			{
                _bettedPlaces.Add(place);
            }

            long win = 0;
            // On success the win is recorded, kept pending until take, and one life is used. On
            // failure the bet is deducted at once and added to the bank.
            if (UnityEngine.Random.Range(0, 100) < _betChanse)
			{
                win = (long)bet * _betMults.RandomElement();

                PiggyLife -= 1;

                PPiggyPlaceResponse hitResult = new PPiggyPlaceResponse
				{
                    Place = place,
                    Bet = (long)bet,
                    Win = win
				};
                
                _activeBets[place] = hitResult;

                response.PiggyResponse.Place = hitResult;
			} 
			
			else 
			{
                Balances.ChangeBalance(balance.Place, -(long)bet);
                PiggyWinBank += bet;
                win = 0;
			}

			// Only successful hits lower the life, so the hit that brings it to zero also closes
			// the round.
			if (PiggyLife <= 0) 
			{
				DistributeWinRandom();
                SetStateWin();
			}
		}

        private void HandleTake(PWebModuleResponse response, PWebModuleRequest request, bool setPlaceToResponse) 
		{
            uint place = request.Place;

            // take needs a pending success from hit on this place.
            if (!_activeBets.ContainsKey(place))
			{
                throw new GameTcpException<PPiggyStatus>(PPiggyStatus.WrongBetState, "");
			}

            PPiggyPlaceResponse placeResult = _activeBets[place];

            // Settles the net result: bet 500 with win 1000 credits +500, and a multiplier of 1
            // leaves the balance unchanged.
            Balances.ChangeBalance(place, placeResult.Win - placeResult.Bet);

            response.PiggyResponse.Place = placeResult;
            _activeBets.Remove(place);
		}

		/// <summary>
		/// First settles any pending hit, then pays the place's bank share. When both happen, the
		/// share result replaces the hit result in the response.
		/// </summary>
		private void HandleTakeBankBreak(PWebModuleResponse responce, PWebModuleRequest request) 
		{
            uint place = request.Place;

			// Если открыт HIT, закрываем ит
			if (_activeBets.ContainsKey(place)) 
			{
                HandleTake(responce, request, false);
			}

            var balance = Balances.Balances.LoadData(place);
            
			// A place with no share returns without an error: it never hit, already claimed, or
			// the bank has not been split yet.
			if (!_winBankDistribution.ContainsKey(place))
			{
                return;
			}

            ulong win = _winBankDistribution[place];

            // The share is removed before it is credited, so a second claim finds nothing.
            _winBankDistribution.Remove(place);

            Balances.ChangeBalance(balance.Place, (long)win);

            responce.PiggyResponse.Place = new PPiggyPlaceResponse
            {
                Place = place,
                Win = (long) win,
            };
		}

        /// <summary>
        /// Each place except the last gets an even part of the remaining bank, scaled by a random
        /// 0.8 to 1.2 and capped at what remains. The last place takes the rest, so the shares add
        /// up to the bank. Example: a bank of 1000 over two places with a factor of 1.1 gives 550
        /// and 450. If no place bet, nothing is assigned.
        /// </summary>
        private void DistributeWinRandom()
		{
            ulong bank = PiggyWinBank;

            for (int i = 0; i < _bettedPlaces.Count; i++)
			{
                if (i == _bettedPlaces.Count - 1)
				{
                    _winBankDistribution[_bettedPlaces[i]] = bank;
                    bank = 0;
                    return;
				}

                ulong distributedWin = (ulong)((float)bank / (_bettedPlaces.Count - i) * UnityEngine.Random.Range(0.8f, 1.2f));
                distributedWin = Math.Min(distributedWin, bank);
                _winBankDistribution[_bettedPlaces[i]] = distributedWin;
                bank -= distributedWin;
			}
		}

        private void InsertInfo(PWebModuleResponse response)
        {
            response.Info = new PWebInfo {CreditsFormat = _format};
            response.Info.Bets.AddRange(_bets);
        }

        private void InsertPiggyInit(PWebModuleRequest request, PWebModuleResponse response)
		{
            response.PiggyResponse.Init = new PPiggyInitResponse();
            response.PiggyResponse.Init.EnergyPercentLossPerTick = _energyLossPerTick;
            response.PiggyResponse.Init.TickIntervalMs = _tickIntervalMs;
        }

        private IEnumerator StartGame()
		{
            // With _enableState off, the state never becomes Play, so every hit is rejected.
            if (!_enableState) yield break;

            // Waits one frame before the first round begins.
            yield return null;
            SetStatePlay();
        }

        private IEnumerator StartEnergyCounter()
		{
            yield return null;

            float waitTime = (float)_tickIntervalMs * 0.001f;
            
            while (true)
			{
                yield return new WaitForSeconds(waitTime);
                EnergyTick();
			}
		}

        private void EnergyTick()
		{
		}
		
		private void SetStatePlay()
        {
            // Resets all round data before announcing Play, so the callback sees a clean round.
            PiggyLife = UnityEngine.Random.Range(_piggyMinMaxLife.x, _piggyMinMaxLife.y);
            PiggyWinBank = 0;
            _bettedPlaces.Clear();
            _winBankDistribution.Clear();
            _activeBets.Clear();

            State = PEventGameState.Play;
            SendState();

            // Stops any running counter first, so only one counter runs at a time.
            if (_energyCounterCoroutine != null) StopCoroutine(_energyCounterCoroutine);
            _energyCounterCoroutine = StartCoroutine(StartEnergyCounter());
        }

        private void SetStateWin()
        {
            // The counter stays off for the whole Win phase.
            if (_energyCounterCoroutine != null) StopCoroutine(_energyCounterCoroutine);
            _energyCounterCoroutine = null;

            State = PEventGameState.Win;
            SendState();
            // Schedules the next round after WIN_TIME seconds (5 s).
            MainThreadDispatcher.SendStartCoroutine(WaitForPlayState());
        }

        private IEnumerator WaitForPlayState()
		{
            yield return new WaitForSeconds(WIN_TIME);
            SetStatePlay();
		}

        private void SendState()
        {
            _updateStateCallback?.Invoke();
        }

        private void InsertGeneratorState(PWebModuleResponse response)
        {
            response.PiggyModuleState = GetState();
        }

        /// <summary>
        /// Play maps to SReady, Win to SBankBreak, and any other state to SUndefined.
        /// </summary>
        private PPiggyGamePhase GetPiggyPhase()
        {
            switch (State)
            {
                case PEventGameState.Play: return PPiggyGamePhase.SReady; 
                case PEventGameState.Win: return PPiggyGamePhase.SBankBreak;
                default: return PPiggyGamePhase.SUndefined;
            }
        }

        public void SetInfo(Action callback, List<ulong> values)
        {
            _updateStateCallback = callback;
            _betValues = values;
        }

        /// <summary>
        /// Copies every stored balance into the response, casting credits to long.
        /// </summary>
        private void InsertBalances(PWebModuleResponse response)
        {
            response.MultiHandBalances = new PWebMultiHandBalance();

            foreach (var genBalance in Balances.Balances.LoadAllData())
            {
                response.MultiHandBalances.Balances.Add(new PWebBalance
                {
                    Place = genBalance.Value.Place,
                    Credits = (long)genBalance.Value.Value,
                    Currency = genBalance.Value.Currency
                });
            }
        }
        
        public PPiggyModuleStateResponse GetState()
        {
            return new PPiggyModuleStateResponse
            {
                Phase = GetPiggyPhase(),
                Round = Id
            };
        }

        #region Events
        /// <summary>
        /// Builds the event sent through OnReceiveEvent whenever SendState runs.
        /// </summary>
        private void UpdateState()
        {
            PWebModuleEvent pEvent = new PWebModuleEvent();
            InsertEventData(pEvent);
            OnReceiveEvent.Invoke(pEvent);
        }

        private void InsertEventData(PWebModuleEvent pEvent)
        {
        }
        #endregion

        #region Generators
        private void BoostJp()
        {
        }

        private void RandomJp()
        {
        }

        /// <summary>
        /// Seeds three jackpots under keys 1 to 3 with fixed starting amounts.
        /// </summary>
        private void InitJp()
        {
            Jackpots.SaveData(1, new PLocalJackpot
            {
                Accumulate = 560_000,
                Id = 1,
                Name = "GRAND"
            });

            Jackpots.SaveData(2, new PLocalJackpot
            {
                Accumulate = 255_100,
                Id = 2,
                Name = "MAJOR"
            });

            Jackpots.SaveData(3, new PLocalJackpot
            {
                Accumulate = 2827800,
                Id = 6,
                Name = "GLOBAL"
            });
        }
        #endregion
    }
}
