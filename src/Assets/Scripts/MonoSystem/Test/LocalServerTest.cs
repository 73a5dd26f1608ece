/*
 * Simulates a Piggy game server locally for testing: RequestHandle answers client requests from
 * in-memory balances, a round state and a short result history, while coroutines move the round
 * between Play and Win. A round starts two seconds after the object is enabled with a random
 * number of lives, each winning hit uses one, and when none remain the state switches to Win and
 * returns to Play after WIN_TIME. Each state change is pushed to listeners through the UpdateState
 * callback registered in Start. Whether the object is active follows the global LocalServerEnable
 * flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using static org.ElvoMex.Core.Settings;
using SolreTec.Common.Internal.LocalServer;
using ZalmeNo.Internal.Proto.Stellar;
using UnityEngine;

namespace SolreTec.Piggy.Test
{
    public class LocalServerPiggy : AGameLocalServer
    {
        [Header("TEST")]
        [SerializeField] private string _format = "{Value:pt(cur,0.01)}FUN";
        [SerializeField] private int     _jpRate = 100;
        [SerializeField] private int     _jpPlace = 3;
        [SerializeField] private bool    _enableState = true;
        [SerializeField] private Vector2Int _piggyMinMaxLife = new Vector2Int(5, 15);
        /// <summary>
        /// Percentage chance that a hit wins: 0 means every hit loses and 100 means every hit wins.
        /// </summary>
        [SerializeField, Range(0, 100)] private int _betChanse = 50;
        
        
        [Space]
        [Header("ReadOnly")]
        public ulong Id;
        public PEventGameState State;
        public long PiggyLife;
        public ulong PiggyWinBank;
        public GameDataHoldRuntime<ulong, PEventJackpot> Jackpots = new GameDataHoldRuntime<ulong, PEventJackpot>();
        public List<long> History = new List<long>();
        /// <summary>
        /// Events queued here are handed out one per Piggy request, oldest first.
        /// </summary>
        public Queue<PGameEvent> GameEvent = new Queue<PGameEvent>();
        
        private             Action       _updateStateCallback;
        private             List<uint>    _betValues;

        private ulong _eventId;
        private ulong _betId;

        private List<uint> _bets = new List<uint>
        {
            100, 200, 500, 1000, 2000, 5000, 10000
        };


        #region UnityEvents

        private void Start()
        {
            SetInfo(UpdateState, _bets);
            // Seeds the history with ten random values from 200 to 1499, since the integer Range
            // overload excludes its upper bound.
            for (int i = 0; i < 10; i++)
            {
                InsertHistory((ulong)UnityEngine.Random.Range(200, 1500));
            }
            
            // Applies the flag at once; deactivating the object here also runs OnDisable and stops
            // the pending StartGame coroutine, and reactivating starts it again through OnEnable.
            OnLocalServerEnableChanged();
            GlobalModel.EventManager.Bind("OnLocalServerEnableChanged", OnLocalServerEnableChanged);
        }

        private void OnEnable()
        {
            // Each enable starts a new round timer; OnDisable stops it along with any pending
            // return from Win, so a disabled server keeps its current state.
            StartCoroutine(StartGame());
        }

        private void OnDisable()
        {
            StopAllCoroutines();
        }

        private void OnDestroy()
        {
            GlobalModel.EventManager.UnBind("OnLocalServerEnableChanged", OnLocalServerEnableChanged);
        }

        private void OnLocalServerEnableChanged()
        {
            gameObject.SetActive(GlobalModel.GetBool("LocalServerEnable"));
        }

        #endregion

        #region ALocalServer
        
        public override PClientResponse RequestHandle(PClientRequest request)
        {
            if(request == null) throw new NullReferenceException("Request null");
            var response = new PClientResponse {Status = PStatus.Ok};
            // Balances are included only when the request carries PlayersCount.
            if (request.PlayersCount != null)
            {
                response.Balances.AddRange(Balances.Balances.LoadAllData().Values);
            }
            // The OTP and Piggy handlers each fill their own part of the same response, so one
            // request can get both.
            HandleOtpRequest(request, response);
            HandlePilotRequest(request, response);
            return response;
        }

        private void HandleOtpRequest(PClientRequest request, PClientResponse response)
        {
            if (request.Otp != null)
            {
                response.Device = new PDevice()
                {
                    Otp = new PMobileOTP()
                };
            }
        }
        
        private void HandlePilotRequest(PClientRequest request, PClientResponse response)
        {
            if(request.Piggy == null) return;
            response.Piggy = new PPiggyGameResponse();
            
            if (request.Piggy.Hit?.Bet != null)
            {
                HandleHit(response.Piggy, request.Piggy.Hit);
            }
            
            if (request.Piggy.Info)
            {
                InsertInfo(response.Piggy);
            }
            
            InsertDataInResponse(response);
            if (GameEvent.Count > 0)
            {
                response.Event = GameEvent.Dequeue();
            }
            
            // Jackpots are seeded on the first Piggy request that finds the store empty, after
            // that response has been built.
            if (Jackpots.LoadAllData().Count == 0) InitJp();
        }

        private void HandleHit(PPiggyGameResponse res, PPiggyHit hit)
        {
            var bet = hit.Bet;
            // These checks run before any balance change, so a hit rejected for wrong state, no
            // lives left or a bet above the place balance leaves balances and lives untouched.
            if (State != PEventGameState.Play)
                throw new org.ElvoMex.Tools.Internal.GameTcpException<PPiggyStatus>(PPiggyStatus.WrongState);
            if(PiggyLife <= 0)
                throw new org.ElvoMex.Tools.Internal.GameTcpException<PPiggyStatus>(PPiggyStatus.Error, "Piggy no life");
            var place = Balances.Balances.LoadData(bet.PlaceId);
            if (place.Value < bet.Bet) throw new org.ElvoMex.Tools.Internal.GameTcpException<PPiggyStatus>(PPiggyStatus.InsufficientBalance);
            // Random.Range(0, 100) yields 0 to 99, so with _betChanse 50 exactly 50 of the 100
            // values win.
            if (UnityEngine.Random.Range(0, 100) < _betChanse)// WIN
            {
                // A win credits the bet amount and costs the piggy one life; a loss debits the bet
                // and leaves lives unchanged.
                Balances.ChangeBalance(place.Place, (long)bet.Bet);
                hit.Bet.Status = PPiggyBetStatus.Win;
                hit.Bet.Win = (long)bet.Bet;
                PiggyLife--;
                
            }
            else// LOSE
            {
                Balances.ChangeBalance(place.Place, -(long)bet.Bet);
                hit.Bet.Status = PPiggyBetStatus.Lose;
                hit.Bet.Win = 0;
            }

            hit.Bet.StateId = Id;
            res.Hit = hit;
            // The hit that takes the last life moves the round to Win, for example the fifth win
            // of a round that started with 5 lives.
            if (PiggyLife <= 0)
            {
                SetStateWin();
            }
        }

        private void InsertInfo(PPiggyGameResponse res)
        {
            res.Info = new PPiggyInfo
            {
                Language = "en",
                Version = 1,
                ValueFormat = _format,
            };
            res.Info.Bets.AddRange(_bets);
        }

        #endregion

        #region State

        private IEnumerator StartGame()
        {
            // With _enableState false, StartGame never sets the state to Play.
            if(!_enableState) yield break;
            yield return new WaitForSeconds(2f);
            SetStatePlay();
        }

        private void SetStatePlay()
        {
            // Lives are drawn from x up to y minus one, so the default 5..15 gives 5 to 14 lives.
            PiggyLife = UnityEngine.Random.Range(_piggyMinMaxLife.x, _piggyMinMaxLife.y);
            PiggyWinBank = 0;
            State = PEventGameState.Play;
            SendState();
        }
        
        private void SetStateWin()
        {
            State = PEventGameState.Win;
            SendState();
            // SendState runs before the coroutine starts, so listeners see Win at once and Play
            // again WIN_TIME seconds later, unless the object is disabled in between.
            StartCoroutine(WaitForPlayState());
            
        }

        private IEnumerator WaitForPlayState()
        {
            yield return new WaitForSeconds(WIN_TIME);
            SetStatePlay();
        }
        
        private const float WIN_TIME = 6f;
        
        #endregion
        

        private void UpdateState()
        {
            var res = new PClientResponse
            {
                Piggy = new PPiggyGameResponse()
            };
            InsertDataInResponse(res);
            // Pushes a state-only Piggy response, with no hit or info, to listeners of
            // OnReceiveEvent.
            OnReceiveEvent.Invoke(res);
        }

        private void InsertDataInResponse(PClientResponse response)
        {
            response.Status = PStatus.Ok;
            response.Piggy.Status = PPiggyStatus.Ok;
            response.Piggy.State = GetState();
            response.Piggy.History.AddRange(History);
        }

        public void SetInfo(Action callback, List<uint> values)
        {
            _updateStateCallback = callback;
            _betValues           = values;
        }

        public PPiggyState GetState()
        {
            // Id fills both Id and UniqueId; nothing in this class changes Id between rounds.
            var state = new PPiggyState
                        {
                            Id      = Id,
                            GameState  = State,
                            UniqueId = Id,
                        };
            return state;
        }

        private void SendState()
        {
            _updateStateCallback?.Invoke();
        }

        
        private void InsertHistory(ulong kf)
        {
            // The newest value goes first and the list is trimmed to ten, so the oldest entry
            // drops off; trimming replaces History with a new list.
            History.Insert(0, (long)kf);
            if (History.Count > 10)
            {
                History = History.Take(10).ToList();
            }
        }

        private void BoostJp()
        {
        }

        private void RandomJp()
        {
        }

        private void InitJp()
        {
            // Three jackpots are stored under keys 1, 2 and 3; the third carries JackpotId 6, so
            // its store key and JackpotId differ.
            Jackpots.SaveData(1, new PEventJackpot
            {
                Accumulate = 560000,
                Border = 560000,
                Color = 1,
                JackpotId = 1,
                JackpotName = "GRAND",
                Percent = 0.05f,
                MinBet = 10000,
            });
            Jackpots.SaveData(2, new PEventJackpot
            {
                Accumulate = 255100,
                Border = 255100,
                Color = 1,
                JackpotId = 2,
                JackpotName = "MAJOR",
                Percent = 0.05f,
                MinBet = 3000,
            });
            Jackpots.SaveData(3, new PEventJackpot
            {
                Accumulate = 2827800,
                Border = 2827800,
                Color = 1,
                JackpotId = 6,
                JackpotName = "GLOBAL",
                Percent = 0.05f,
                JpKey = "aaa",
            });
        }
    }
}
