/*
 * Drives the ring of lit reel sectors for the fruit table. Events bound in StartThis start a spin,
 * supply the winning sectors, track which seats bet on which fruit and reset the ring. A spin is a
 * chain of coroutines that light sectors lap after lap until the win arrives, then step onto the
 * target, flash it, fly lucky stars to any extra winners and tell the table machine the animation
 * is complete. While the idle flag is on, a looping coroutine plays three lighting patterns in
 * turn.
 */
using System.Collections;
using org.ElvoMex.Core;
using org.ElvoMex.Core.Utils;
using FruitSlots._SRC.Data;
using UnityEngine;

namespace FruitSlots._SRC.Field
{
    public class Reels : Binder
    {
        /// <summary>
        /// Seconds for one full lap of the ring; each sector's step gets this value divided by the
        /// sector count.
        /// </summary>
        [SerializeField] private float _timeCyclePlay = 0.5f;
        [SerializeField] private float _idleCycleTime = 2.5f;
        /// <summary>
        /// Number of single steps lit just before the target so that the spin ends exactly on it.
        /// </summary>
        [SerializeField] private int _stopThreshold;
        [SerializeField] private ReelSector[] _sectors;
        [SerializeField] private ReelsLuckyStarPool _stars;
        /// <summary>
        /// Winning sector ids in server order. The array is null while the spin still runs, and
        /// entry 0 is the main win.
        /// </summary>
        private uint[] _winSectors;
        private bool _isSpinning;
        private int _currentIdleAnimId;
        /// <summary>
        /// Last idle flag acted on, so repeated notifications with the same value do nothing.
        /// </summary>
        private bool _stateActivated;

        public Reels()
        {
            AddStart(StartThis);
        }

        private void StartThis()
        {
            Initialize();
            AutoBind("OnReelsStart", OnReelsStart);
            AutoBind<uint[]>("OnReelsStop", OnReelsStop);
            AutoBind<int>("OnBetsClear", ClearBets);
            AutoBind<int, EFruitsType, int>("OnBetsChanged", BetsChanged);
            AutoBind<EFruitGameStatus>("OnGameStatusChanged", OnGameStatusChanged);
            AutoBind("StopWinAnim", ResetAllSectors);
            AutoBind("OnFieldIdleActiveChanged", OnFieldIdleActiveChanged);
            AutoBind<int, bool>("OnChangePlayerVisible", OnChangePlayerVisible);
            // Applies the idle flag present at start without waiting for a change event.
            OnFieldIdleActiveChanged();
        }

        private void Initialize()
        {
            // Fruit type per sector index, paired by index with luckyChanceSeq. The loop reads 24
            // entries, so _sectors must hold at least 24.
            int[] sectorSequence = new[]
            {
                5, 7, 2, 2, 3, 3, 1, 6, 6, 8, 3, 5,
                5, 7, 0, 0, 3, 1, 1, 4, 4, 9, 3, 7
            };
            var luckyChanceSeq = new[]
            {
                0, 0, 50, 0, 0, 3, 0, 0, 3, 0, 0, 3,
                0, 0, 3, 0, 0, 3, 0, 3, 0, 0, 0, 3
            };
            for (var i = 0; i < sectorSequence.Length; i++)
            {
                _sectors[i].Initialize((EFruitsType) sectorSequence[i], luckyChanceSeq[i]);
            }
        }
        
        private void OnFieldIdleActiveChanged()
        {
            var idleActive = Model.GetBool("FieldIdleActive");
            // An unchanged flag returns early, so an idle coroutine already running is not started
            // twice.
            if (idleActive == _stateActivated)
            {
                return;
            }

            _stateActivated = idleActive;
            if (idleActive)
            {
                StartCoroutine(PlayIdleFieldAnimation());
            }
            else
            {
                // StopAllCoroutines halts every coroutine on this component, including a spin in
                // progress.
                StopAllCoroutines();
            }
        }

        private void ClearBets(int id)
        {
            foreach (ReelSector sector in _sectors)
            {
                sector.RemovePlayer(id);
            }
        }

        private void BetsChanged(int id, EFruitsType type, int count)
        {
            // Only sectors showing the changed fruit are touched. A count of zero or less removes
            // the seat, and any positive count adds it.
            _sectors.ForEach(sector =>
            {
                if (sector.CurrentType != type)
                {
                    return;
                }

                if (count <= 0)
                {
                    sector.RemovePlayer(id);
                }
                else
                {
                    sector.AddPlayer(id);
                }
            });
        }

        private void OnChangePlayerVisible(int index, bool visible)
        {
            foreach (ReelSector sector in _sectors)
            {
                sector.ChangePlayerVisible();
            }
        }

        private void Play()
        {
            if (_isSpinning)
            {
                return;
            }

            // Clearing _winSectors keeps PlayRoundAnim lapping until OnReelsStop supplies a
            // result.
            _winSectors = null;
            _isSpinning = true;
            Model.EventManager.Invoke("OnSoundManagerLoop", "round_spin");

            foreach (ReelSector sector in _sectors)
            {
                sector.ResetThis();
            }
            StartCoroutine(PlayRoundAnim(0));
        }

        private void OnGameStatusChanged(EFruitGameStatus status)
        {
            // Each status change re-reads the idle flag, and entering Bet also clears spin state
            // and sector lights.
            OnFieldIdleActiveChanged();
            if (status == EFruitGameStatus.Bet)
            {
                ResetAllSectors();
            }
        }

        private void ResetAllSectors()
        {
            _isSpinning = false;
            foreach (ReelSector sector in _sectors)
            {
                sector.ResetThis();
            }
        }

        /// <summary>
        /// Server ids run the other way round the ring: with 24 sectors, server 0 is index 23 and
        /// server 23 is index 0.
        /// </summary>
        private int TransformToSectorId(int serverSectorId) =>
            _sectors.Length - serverSectorId - 1;

        #region Animations

        private void OnReelsStart()
        {
            // Stops idle lighting and any earlier spin before starting a new one.
            StopAllCoroutines();
            Play();
        }

        private void OnReelsStop(uint[] targetSectors)
        {
            _winSectors = targetSectors;
        }
        
        private IEnumerator PlayRoundAnim(int startId)
        {
            float timePerEach = _timeCyclePlay / _sectors.Length;
            // With 24 sectors, the first call (with 0) starts at index 23 and lights one sector.
            // Repeat calls pass Length - 1, which maps to index 0, so each later lap covers the
            // whole ring.
            for (int i = TransformToSectorId(startId); i < _sectors.Length; i++)
            {
                _sectors[i].PlayLight();
                yield return new WaitForSeconds(timePerEach);
            }
            // The result is checked only at the end of a lap, so a spin continues to the last
            // sector before stopping.
            StartCoroutine(_winSectors == null 
                ? PlayRoundAnim(_sectors.Length - 1)
                : StopAnim());
        }

        private IEnumerator StopAnim()
        {
            _isSpinning = false;
            float timePerEach = _timeCyclePlay / _sectors.Length;
            int target = TransformToSectorId((int) _winSectors[0]);
            
            // threshold is where the final single steps begin, _stopThreshold steps before the
            // target, wrapping round the ring. For example, with 24 sectors and _stopThreshold 5,
            // target 23 gives 18, and target 2 gives 2 - 5 = -3, which becomes 21.
            var threshold = target;
            if (threshold < _stopThreshold)
            {
                threshold = target - _stopThreshold;
                if (threshold < 0)
                {
                    threshold = _sectors.Length + threshold;
                }
            }
            else
            {
                threshold -= _stopThreshold;
            }

            // Lights from index 0 up to threshold, continuing the lap that ended at the last
            // sector.
            for (int i = 0; i < threshold; i++)
            {
                _sectors[i].PlayLight();
                yield return new WaitForSeconds(timePerEach);
            }

            // Lights _stopThreshold more sectors, wrapping past the end. For target 2 this lights
            // 21, 22, 23, 0 and 1, leaving threshold at 2, the target.
            for (int i = 0; i < _stopThreshold; i++)
            {
                _sectors[threshold].PlayLight();
                threshold++;
                if (threshold > _sectors.Length - 1)
                {
                    threshold = 0;
                }
                yield return new WaitForSeconds(timePerEach);
            }

            _sectors[threshold].PlayWinEffect();
            Model.EventManager.Invoke("OnSoundManagerStop", "round_spin");
            
            // Extra entries are lucky wins: a star flies from the main sector to each in turn, and
            // that sector's win effect plays after the star's animation time.
            if (_winSectors.Length > 1)
            {
                Model.EventManager.Invoke("OnSoundManagerPlay", "lucky_win");
                ReelSector sectorFrom = _sectors[TransformToSectorId((int) _winSectors[0])];
                for (int i = 1; i < _winSectors.Length; i++)
                {
                    int sectorToIndex = TransformToSectorId((int) _winSectors[i]);
                    ReelsLuckyStar star = _stars.GetItem();
                    Model.EventManager.Invoke("OnSoundManagerPlay", "lucky_sparkle");
                    star.Play(sectorFrom.transform.position, _sectors[sectorToIndex].transform.position);
                    yield return new WaitForSeconds(star.TimePlayAnim);
                    _sectors[sectorToIndex].PlayWinEffect();
                }
            }
            // SPlayStopFruit waits for this event to change to Win.
            Settings.Fsm.Invoke("OnFieldAnimationComplete");
        }

        #endregion

        private IEnumerator PlayIdleFieldAnimation()
        {
            // Picks start pattern 0, 1 or 2; the patterns then follow in order and wrap back to 0.
            _currentIdleAnimId = Random.Range(0, 3);
            _stateActivated = true;
            int currentStartIndex = 0;
            // Idle lights get 40% of _idleCycleTime as open time and 60% as close time, e.g. 1 s
            // and 1.5 s for the default 2.5 s.
            float timeIdleOpen = _idleCycleTime * 0.4f;
            float timeIdleClose = _idleCycleTime * 0.6f;
            
            while (true)
            {
                currentStartIndex = 0;
                if (_currentIdleAnimId == 0)
                {
                    // Pattern 0: four sectors six apart light together, and the group moves one
                    // step every 0.8 s for 24 steps.
                    for (int i = 0; i < 24; i++)
                    {
                        for (int j = 0; j < 4; j++)
                        {
                            int id = (currentStartIndex + j * 6) % _sectors.Length;
                            _sectors[id].PlayIdleLight(timeIdleOpen, timeIdleClose);
                        }
                        yield return new WaitForSeconds(0.8f);
                        currentStartIndex = (currentStartIndex + 1) % _sectors.Length;
                    }

                    _currentIdleAnimId++;
                }

                if (_currentIdleAnimId == 1)
                {
                    // Pattern 1: four pairs of neighbouring sectors light together and move two
                    // steps every 1.55 s for 24 steps.
                    for (int i = 0; i < 24; i++)
                    {
                        for (int j = 0; j < 4; j++)
                        {
                            int id = (currentStartIndex + j * 6) % _sectors.Length;
                            int id1 = (id + 1) % _sectors.Length;
                            _sectors[id].PlayIdleLight(timeIdleOpen, timeIdleClose);
                            _sectors[id1].PlayIdleLight(timeIdleOpen, timeIdleClose);
                        }
                        yield return new WaitForSeconds(1.55f);
                        currentStartIndex = (currentStartIndex + 2) % _sectors.Length;
                    }
                    _currentIdleAnimId++;

                }

                if (_currentIdleAnimId == 2)
                {
                    // Pattern 2: even and odd indexes light in turn every 2 s for 24 switches.
                    bool even = true;
                    for (int j = 0; j < 24; j++)
                    {
                        for (int i = 0; i < _sectors.Length; i++)
                        {
                            if (even)
                            {
                                if (i % 2 == 0)
                                {
                                    _sectors[i].PlayIdleLight(timeIdleOpen, timeIdleClose);
                                }
                            }
                            else
                            {
                                if (i % 2 != 0)
                                {
                                    _sectors[i].PlayIdleLight(timeIdleOpen, timeIdleClose);
                                }
                            }
                        }
                        yield return new WaitForSeconds(2f);
                        even = !even;
                    }
                    _currentIdleAnimId = 0;
                }
            }
        }
    }
}
