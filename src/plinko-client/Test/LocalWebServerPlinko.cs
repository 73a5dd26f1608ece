/*
 * Simulates the Plinko web module locally. RequestHandle answers init and drop requests, keeps
 * balances in the shared Balances store, and attaches all balances to every response. A drop picks
 * a weighted multiplier, a bucket with that multiplier and a weighted number of doublings, then
 * pays multiplier times bet over 100 and adjusts the balance by the net result. Drops are accepted
 * only while State is Play; a coroutine sets that one frame after each enable and announces it
 * through the callback stored in Start. The object switches itself on and off from the global
 * LocalServerEnable flag.
 */
using System.Collections.Generic;
using SolreTec.Common.Internal;
using SolreTec.Common.Internal.LocalServer;
using SolreTec.Common.Utils;
using ZalmeNo.Internal.Proto.Stellar;
using SolreTec.Internal.Proto.GalleNo;
using org.ElvoMex.Tools.Internal;
using org.ElvoMex.Core.Model;
using static org.ElvoMex.Core.Settings;
using UniRx;
using UnityEngine;

namespace SolreTec.Plinko.Test
{
    public class LocalWebServerPlinko : AWebGameLocalServer
    {
        /// <summary>
        /// Sent unchanged to the client as CreditsFormat on init.
        /// </summary>
        [Header("TEST")][SerializeField] private string _format = "{credits:pt(cur,0.01)}{currency}"; 
        [SerializeField] private int _jpRate = 100;
        [SerializeField] private int _jpPlace = 3; 
        [SerializeField] private bool _enableState = true;
        /// <summary>
        /// Weighted choice of the base multiplier; a bucket can be found only for Values that
        /// appear in _cupsKfs.
        /// </summary>
        [SerializeField] private PlinkoKfProbability[] _kfProbability;
        /// <summary>
        /// Weighted choice of how many times the multiplier is doubled.
        /// </summary>
        [SerializeField] private PlinkoKfProbability[] _multsProbability;
        
        [Space][Header("ReadOnly")] 
        public ulong Id;
        public PEventGameState State;

        /// <summary>
        /// Bucket multipliers in hundredths of the bet, sent on init and searched to place the
        /// ball: 100 pays the bet back and 1000 pays ten times the bet.
        /// </summary>
        private readonly uint[] _cupsKfs = new uint[] {1000, 150, 120, 50, 0, 0, 0, 0, 0, 50, 120, 150, 1000};
        
        public GameDataHoldRuntime<ulong, PLocalJackpot> Jackpots = new GameDataHoldRuntime<ulong, PLocalJackpot>();
        public Queue<PGameEvent> GameEvent = new Queue<PGameEvent>();

        private System.Action _updateStateCallback;
        /// <summary>
        /// Bet steps offered to the client on init.
        /// </summary>
        private List<ulong> _bets = new List<ulong>
        {
            {100},
            {200},
            {500},
            {1000},
            {2000},
            {5000},
            {10000},
        };

        private List<PPlinkoTopWin> _topWins = new List<PPlinkoTopWin>();
        private List<int> _kfsIndexes = new List<int>();
        protected override void Awake()
        {
            // Seeds five top wins dated from 16 days to 4 hours before this Awake.
            base.Awake();
            var now = System.DateTime.UtcNow;
            _topWins.Add(new PPlinkoTopWin
            {
                Pay = 99900,
                CreatedAt = ((System.DateTimeOffset)now.Subtract(System.TimeSpan.FromDays(16))).ToUnixTimeSeconds()
            });
            _topWins.Add(new PPlinkoTopWin
            {
                Pay = 68300,
                CreatedAt = ((System.DateTimeOffset)now.Subtract(System.TimeSpan.FromDays(8))).ToUnixTimeSeconds()
            });
            _topWins.Add(new PPlinkoTopWin
            {
                Pay = 16300,
                CreatedAt = ((System.DateTimeOffset)now.Subtract(System.TimeSpan.FromDays(2.1))).ToUnixTimeSeconds()
            });
            _topWins.Add(new PPlinkoTopWin
            {
                Pay = 6200,
                CreatedAt = ((System.DateTimeOffset)now.Subtract(System.TimeSpan.FromHours(23))).ToUnixTimeSeconds()
            });
            _topWins.Add(new PPlinkoTopWin
            {
                Pay = 1900,
                CreatedAt = ((System.DateTimeOffset)now.Subtract(System.TimeSpan.FromHours(4))).ToUnixTimeSeconds()
            });
        }

        public override PWebModuleResponse RequestHandle(PWebModuleRequest request)
        {
            // A null request throws, and an exception from a drop also leaves this method, so no
            // response is returned in those cases.
            if(request == null)
                throw new System.NullReferenceException("Request null");

            // Every answered request gets code 200 and a fresh GUID as its transaction id.
            var response = new PWebModuleResponse
            {
                Code = 200,
                Trx = System.Guid.NewGuid().ToString()
            };
            
            HandlePlinkoRequest(request, response);
            // Balances are added after handling, so a drop's payout is already included.
            InsertBalances(response);

            return response;
        }
        
        private void InsertBalances(PWebModuleResponse response)
        {
            response.MultiHandBalances = new PWebMultiHandBalance();
            // Every stored balance is added, not just the requesting place's, with each value cast
            // to long credits.
            foreach (var localBalance in Balances.Balances.LoadAllData())
            {
                response.MultiHandBalances.Balances.Add(new PWebBalance()
                {
                    Place = localBalance.Value.Place,
                    Credits = (long) localBalance.Value.Value,
                    Currency = localBalance.Value.Currency
                });
            }
        }

        private void HandlePlinkoRequest(PWebModuleRequest request, PWebModuleResponse response)
        {
            // An empty method gets neither module state nor jackpots, only the balances added
            // afterwards.
            if (string.IsNullOrEmpty(request.Method)) return;
            response.PlinkoModuleState = new PModulePlinkoState();
            // An unknown method still gets an empty module state plus the jackpots.
            switch (request.Method)
            {
                case "init":
                {
                    InsertInfo(response);
                    InsertPlinkoInit(request, response);
                    break;
                }
                case "drop":
                {
                    HandleBet(response, request);
                    break;
                }
            }
            
            // Jackpots are seeded on the first request that reaches this point.
            if (Jackpots.LoadAllData().Count == 0) InitJp();
            response.LocalJackpots = new PLocalJackpots();
            response.LocalJackpots.Jackpots.AddRange(Jackpots.LoadAllData().Values);
        }

        private void InsertInfo(PWebModuleResponse response)
        {
            response.Info = new PWebInfo
            {
                CreditsFormat = _format
            };
            response.Info.Bets.AddRange(_bets);
        }

        private void InsertPlinkoInit(PWebModuleRequest request, PWebModuleResponse response)
        {
            response.PlinkoModuleState.BucketMultipliers.AddRange(_cupsKfs);
            response.PlinkoModuleState.TopWins.AddRange(_topWins);
        }

        private void HandleBet(PWebModuleResponse response, PWebModuleRequest request)
        {
            var place = request.Place;
            var bet = request.Bet;

            // Drops made before the play state is set fail with a wrong-state error.
            if (State != PEventGameState.Play)
                throw new GameTcpException<PPlinkoGameStatus>(PPlinkoGameStatus.PPlinkoStatusWrongState, "wrong phase for action");

            // The place's stored balance must cover the bet.
            if (Balances.Balances.LoadData(place).Value < bet)
                throw new GameTcpException<PPlinkoGameStatus>(PPlinkoGameStatus.PPlinkoStatusInsufficientBalance);
                    
            var winKf = _kfProbability.RandomElementByWeight(x => x.Probability).Value;
                    
            // Picks a random bucket whose multiplier equals the chosen one; 150 picks bucket 1 or
            // 11, and 0 picks one of buckets 4 to 8.
            var dropBallIndex = GetIndexesWithKf(winKf).RandomElement();
            var dropNumCups = _multsProbability.RandomElementByWeight(x => x.Probability).Value;
            var winPerCupKf = winKf;
            // Each doubling multiplies the win, so multiplier 150 with two doublings becomes 600.
            for (ulong i = 0; i < dropNumCups; i++)
            {
                winPerCupKf *= 2;
            }

            var totalKf = winPerCupKf;
            // Pay is in hundredths: 600 × bet 200 / 100 = 1200.
            var totalPay = totalKf * bet / 100;
            var dropResult = new PPlinkoDropResult
            {
                Win = winKf,
                TotalWin = totalKf,
                BucketIndex = dropBallIndex,
                TotalPay = totalPay,
            };

            // One x2 event is listed per doubling.
            for (ulong i = 0; i < dropNumCups; i++)
            {
                dropResult.Events.Add("x2");
            }

            var resultState = new PPlinkoPlaceState
            {
                Place = place,
                Bet = bet,
                TotalWin = totalKf,
                TotalPay = totalPay,
            };
            resultState.Drops.Add(dropResult);
            response.PlinkoModuleState.Places.Add(resultState);
            // The balance moves by the net result, 1200 − 200 = +1000; a zero multiplier just
            // takes the bet.
            Balances.ChangeBalance(place, (long)(totalPay - bet));
        }

        /// <summary>
        /// Reuses one list, so each call overwrites the previous result.
        /// </summary>
        private List<int> GetIndexesWithKf(ulong needKf)
        {
            _kfsIndexes.Clear();
            for (int i = 0; i < _cupsKfs.Length; i++)
            {
                if (_cupsKfs[i] == needKf) _kfsIndexes.Add(i);
            }
            return _kfsIndexes;
        }
        
        private void Start()
        {
            // Stores UpdateState as the callback that SendState fires.
            SetInfo(UpdateState);
            // Applies the flag at once; the binding lasts until destroy, so a later true can
            // reactivate the object while it is inactive.
            OnLocalServerEnableChanged();
            GlobalModel.EventManager.Bind("OnLocalServerEnableChanged", OnLocalServerEnableChanged);
        }

        private void OnEnable()
        {
            // Runs on every enable, so each re-enable sets the play state again.
            StartGameCoroutine();
        }

        private void StartGameCoroutine()
        {
            MainThreadDispatcher.SendStartCoroutine(StartGame());
        }

        private void OnDisable()
        {
            StopAllCoroutines();
        }

        private void OnLocalServerEnableChanged()
        {
            gameObject.SetActive(GlobalModel.GetBool("LocalServerEnable"));
        }

        private void OnDestroy()
        {
            GlobalModel.EventManager.UnBind("OnLocalServerEnableChanged", OnLocalServerEnableChanged);
        }

        public void SetInfo(System.Action callback)
        {
            _updateStateCallback = callback;
        }
        
        private void UpdateState()
        {
            // Sends an empty module event to the OnReceiveEvent listeners.
            var e = new PWebModuleEvent();
            OnReceiveEvent.Invoke(e);
        }
        
        private System.Collections.IEnumerator StartGame()
        {
            // With _enableState off, State stays unset and every drop fails the state check.
            if (!_enableState) yield break;
            // Waits one frame before entering the play state.
            yield return null;
            SetStatePlay();
        }

        private void SetStatePlay()
        {
            State = PEventGameState.Play;
            SendState();
        }

        private void SendState()
        {
            _updateStateCallback?.Invoke();
        }
        
        /// <summary>
        /// Seeds five named jackpots, each keyed by its own id.
        /// </summary>
        private void InitJp()  
        {
            Jackpots.SaveData(1, new PLocalJackpot() {Accumulate = 560 * 1000, Id = 1, Name = "GRAND"});
            Jackpots.SaveData(2, new PLocalJackpot() {Accumulate = 255 * 1000 + 100, Id = 2, Name = "MAJOR"});
            Jackpots.SaveData(3, new PLocalJackpot() {Accumulate = 123 * 1000 + 700, Id = 3, Name = "MINOR"});
            Jackpots.SaveData(5, new PLocalJackpot() {Accumulate = 2827800, Id = 5, Name = "MINI"});
            Jackpots.SaveData(6, new PLocalJackpot() {Accumulate = 2827800, Id = 6, Name = "MINI2"});
        }
        
        /// <summary>
        /// Pairs a value with the weight used by RandomElementByWeight.
        /// </summary>
        [System.Serializable]
        private struct PlinkoKfProbability
        {
            public ulong Value;
            public float Probability;
        }
    }
}
