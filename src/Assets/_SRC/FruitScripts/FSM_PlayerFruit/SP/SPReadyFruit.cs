/*
 * Handles bet placing for a seat between rounds. Releasing a button adds or removes one bet on the
 * selected fruit sector. Holding a button repeats the change every 0.25, with a step that grows
 * with hold time. Scrolling moves the selection. Bets live in PlayerBets, capped at 0–99 per
 * fruit, and TotalBetCount is mirrored into the model. Each change recomputes the selectable and
 * active sectors and the play-button animation. Play reserves the bet against the balance and
 * moves to BetReady or BetRoundNext depending on the game status. A failed balance check caches
 * the selection and goes to the balance error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FruitSlots._SRC.Data;
using org.ElvoMex.Core;
using org.ElvoMex.Core.Model;
using SolreTec.Common.Device;
using UnityEngine;
namespace FruitSlots._SRC.FSM_PlayerFruit
{
    public class SPReadyFruit : ASPBaseFruitInput
    {
        public override string StateName => "Ready";

        public SPReadyFruit(int playerIndex, DynamicModel model) : base(playerIndex, model)
        {
            AddEnter(EnterThis);

            AddLoop(CheckLongPresses, .25f);
            AddLoop(CheckBetsAndSetPlayBtnAnim, .5f);

            this.Bind<ECustomInputCode, bool>("OnDeviceEvent", OnDeviceEvent);
            this.Bind<EFruitGameStatus>("OnGameStatusChanged", OnGameStatusChanged);
        }

        protected void EnterThis()
        {
            // Entry wipes the previous round: the confirmed bet, this seat's balance offsets, the
            // win and double displays, and the wait and risk flags.
            PlayerLocalConfirmedBet = null;

            Cash.BalanceOffsetStorage.ResetPlace(PlayerIndex);

            PlayerStatus = EFruitPlayerStatus.Ready;

            Model.EventManager.Invoke(Event("SetDoubleValue"), 0);
            Model.EventManager.Invoke(Event("WinBetChanged"), 0);

            Model.Set(Field("ShowWaitPlate"), false);
            Model.Set(Field("RiskGameActive"), false);


            // Bets carry over between rounds; the dictionary is only created when missing.
            if (PlayerBets == null)
            {
                PlayerBets = new Dictionary<EFruitsType, int>();
            }

            UpdateSectors();

            // This state sets the cache just before GoToBalanceError, so on return the earlier
            // selection is restored once and the cache is cleared.
            if (LastSelectSectorCache > 0)
            {
                SelectBySector(LastSelectSectorCache, CurrentSelectIndex);
                LastSelectSectorCache = 0;
            }
            else
            {
                // Otherwise Play is preselected when bets remain, and sector 1 when they do not.
                SelectBySector(PlayerBets.Sum(b => b.Value) > 0 ? AStatePlayerBaseFruit.PLAY_SECTOR : 1);
            }


            CheckBetsAndSetPlayBtnAnim();
        }

        public void OnDeviceEvent(ECustomInputCode key, bool value)
        {
            if (!CheckAvailableInput()) return;

            if (!value)
            {
                switch (key)
                {
                    case ECustomInputCode.DoubleButton:
                        break;
                    case ECustomInputCode.FirstButton:
                        // A release is ignored while the opposite button is in a long press, so
                        // one hold cannot add while the other subtracts.
                        if (Input.LongPresses[ECustomInputCode.SecondButton].IsPressed)
                            break;
                        Click(SelectSector, 1);
                        break;
                    case ECustomInputCode.SecondButton:
                        if (Input.LongPresses[ECustomInputCode.FirstButton].IsPressed)
                            break;
                        Click(SelectSector, -1);
                        break;
                    case ECustomInputCode.ScrollMoveDown:
                    case ECustomInputCode.ScrollMoveUp:
                        if (MoveScroll(key, value)) UpdateSectors();
                        break;
                }
            }
        }

        public void OnGameStatusChanged(EFruitGameStatus status)
        {
            UpdateSectors();
        }

        /// <summary>
        /// Делегат на обработку длительного нажатия кнопок
        /// </summary>
        private void CheckLongPresses()
        {
            var addedValue = 0;
            // If both buttons are held, the second wins because its assignment comes last.
            if (Input.LongPresses[ECustomInputCode.FirstButton].IsPressed)
            {
                addedValue = GetRateFromLongPress(ECustomInputCode.FirstButton);
            }

            if (Input.LongPresses[ECustomInputCode.SecondButton].IsPressed)
            {
                addedValue = -GetRateFromLongPress(ECustomInputCode.SecondButton);
            }

            if (addedValue != 0)
            {
                Click(SelectSector, addedValue);
            }
        }

        /// <summary>
        /// Получить значение сектора в зависимости от длительности нажатия
        /// </summary>
        /// <param name="code">Код нажатия</param>
        /// <returns>Значение</returns>
        private int GetRateFromLongPress(ECustomInputCode code)
        {
            var valueFromLongPress = 0;
            if (!Input.LongPresses[code].IsPressed)
                return valueFromLongPress;

            // Checks run from 5000 down to 400 and the first that passes sets the step: 4, 2 or 1.
            // A shorter hold gives 0, which leaves a quick tap to the release handler.
            if (Input.LongPresses[code].CheckPressTime(5000))
            {
                valueFromLongPress = 4;
            } else if (Input.LongPresses[code].CheckPressTime(2500))
            {
                valueFromLongPress = 2;
            } else if (Input.LongPresses[code].CheckPressTime(400))
            {
                valueFromLongPress = 1;
            }
            return valueFromLongPress;
        }


        protected override int NewSelectIndexHandle(int index)
        {
            // Moving forward from sector 8, when it is not at the last selectable index, skips
            // DELETE_SECTOR by returning the following index.
            if (index > 0 && SelectableSectors[CurrentSelectIndex % SelectableSectors.Length] == 8 
                && CurrentSelectIndex != SelectableSectors.Length - 1 && SelectableSectors[index] == AStatePlayerBaseFruit.DELETE_SECTOR)
            {
                return index + 1;
            }

            return index;
        }

        protected void UpdateSectors()
        {
            List<int> activeSectors = new List<int>();

            // With bets placed, the full layout is selectable and the game buttons are active.
            // Without bets, only the bet sectors are selectable and none starts active.
            if (PlayerBets.Sum(b => b.Value) > 0)
            {
                SelectableSectors = AStatePlayerBaseFruit.AllGameSectors;
                activeSectors = AStatePlayerBaseFruit.GameButtonsSectors.ToList();
            }
            else
            {
                SelectableSectors = AStatePlayerBaseFruit.BetSectors;
            }

            // The sector under the cursor is also active when it is a bet sector.
            if (AStatePlayerBaseFruit.BetSectors.Contains(CurrentSector))
            {
                activeSectors.Add(CurrentSector);
            }
            
            ActiveSectors = activeSectors;

            // Selection is refreshed only when one exists. A cursor away from the selected sector
            // is made active; otherwise the same sector is reselected at its current index.
            if (SelectSector > 0)
            {
                if (CurrentSector != SelectSector)
                {
                    SetActiveToSelected(CurrentSector);
                }
                else
                {
                    SelectBySector(SelectSector, CurrentSelectIndex);
                }
            }

            CheckBetsAndSetPlayBtnAnim();
        }

        private void Click(int sectorId, int valueAdd)
        {
            // ClickSector is raised and the input time is set for every click, including clicks
            // that change nothing.
            Model.EventManager.Invoke(Event("ClickSector"), sectorId);
            SetInputTime();
            switch (sectorId)
            {
                case AStatePlayerBaseFruit.DELETE_SECTOR:
                    ClearBets();
                    Model.EventManager.Invoke("OnSoundManagerPlay", "btn_any");
                    break;
                case AStatePlayerBaseFruit.PLAY_SECTOR:
                    Play();
                    break;
                default:
                    AddBet(sectorId, valueAdd);
                    break;
            }
        }

        private void ClearBets()
        {
            PlayerBets.Clear();
            SelectBySector(1);
            ChangeBets();
            Model.EventManager.Invoke("OnBetsClear", PlayerIndex);
        }

        private void Play()
        {
            // Play is ignored unless its sector is active and at least one bet exists.
            if (!ActiveSectors.Contains(AStatePlayerBaseFruit.PLAY_SECTOR)
                || PlayerBets.Sum(b => b.Value) == 0)
                return;

            Model.EventManager.Invoke("OnSoundManagerPlay", "btn_any");

            // GetTotalBet(0) reads TotalBetCount from the model, which ChangeBets keeps equal to
            // the sum of the bets.
            if (!CheckAvailableBalance((int)GetTotalBet(0)))
            {
                LastSelectSectorCache = SelectSector;
                GoToBalanceError();
                return;
            }

            // Adds the bet units times BetCost as a negative bet offset for this seat. For
            // example, 3 bets at cost 100 add -300.
            Cash.BalanceOffsetStorage.ChangeBalanceOffset(AStateFruitBaseSubscriber.BET_OFFSET,
                -PlayerBets.Sum(b => b.Value) * BetCost, PlayerIndex);

            // During the Bet phase the seat goes to BetReady; in any other status it goes to
            // BetRoundNext.
            switch (GameStatus)
            {
                case EFruitGameStatus.Bet:
                    Parent.Change("BetReady");
                    break;
                case EFruitGameStatus.BetSpin:
                case EFruitGameStatus.BetSpinResult:
                case EFruitGameStatus.BetRoundComplete:
                default:
                    Parent.Change("BetRoundNext");
                    break;
            }
        }

        private void AddBet(int id, int add)
        {
            var betSector = GetFruitTypeFromSector(id);

            // Lowering a fruit that has no bet does nothing, and the long presses are reset so the
            // repeat stops.
            if (add <= 0 && !PlayerBets.ContainsKey(betSector))
            {
                Input.ResetLongPresses();
                return;
            }

            // Ensures the key exists before CheckChangeBet indexes it.
            PlayerBets.TryAdd(betSector, 0);

            add = CheckChangeBet(betSector, add);
            if (add == 0)
            {
                Input.ResetLongPresses();
                return;
            }

            Model.EventManager.Invoke("OnSoundManagerPlay", "btn_any");

            // Only increases are checked against the balance, using the total after the change;
            // decreases always go through.
            if (add > 0 && !CheckAvailableBalance((int)GetTotalBet(add)))
            {
                Input.ResetLongPresses();
                LastSelectSectorCache = SelectSector;
                GoToBalanceError();
                return;
            }

            // Clamp is a second guard, since CheckChangeBet already keeps the result within 0–99.
            PlayerBets[betSector] = Math.Clamp(PlayerBets[betSector] + add, 0, 99);

            ChangeBets();

            Model.EventManager.Invoke("OnBetsChanged", PlayerIndex, betSector, PlayerBets[betSector]);

            Model.Set(Field("TotalBetCount"), PlayerBets.Sum(x => x.Value));

            // An emptied fruit is removed only after the events, so listeners still receive its
            // zero count.
            if (PlayerBets[betSector] == 0) PlayerBets.Remove(betSector);
        }

        /// <summary>
        /// Узнать, возможна ли смена ставки на данном секторе, и если да, то какое итоговое значение требуется
        /// </summary>
        /// <param name="fruit">Секторр</param>
        /// <param name="add">Результирующее значение</param>
        /// <returns> 0 - изменения ставки недопустимо, id - ставка может быть изменена на величину id для избегания 0-100</returns>
        private int CheckChangeBet(EFruitsType fruit, int add)
        {
            //increase
            if (add > 0)
            {
                // Trims the step to the room left below 99. A bet of 97 with add 4 returns 2, and
                // a bet already at 99 returns 0.
                if (PlayerBets[fruit] >= 99) return 0;
                if (PlayerBets[fruit] + add > 99) return 99 - PlayerBets[fruit];
                return add;
            }
            //decrease

            if (PlayerBets[fruit] <= 0) return 0;
            // A decrease larger than the bet is trimmed to the bet, so a bet of 1 with add -2
            // returns -1.
            if (PlayerBets[fruit] + add < 0) return -PlayerBets[fruit];
            return add;
        }

        /// <summary>
        /// Вызывается, когда ставки меняются
        /// Производит соответствующие изменения в интерфейсе
        /// </summary>
        private void ChangeBets()
        {
            Model.Refresh(Field("PlayerBets"));
            UpdateTotalBets();

            UpdateSectors();
            CheckBetsAndSetPlayBtnAnim();
        }

        private void UpdateTotalBets()
        {
            Model.Set(Field("TotalBetCount"), PlayerBets.Sum(x => x.Value));
        }

        private long GetTotalBet(long add)
        {
            // For example, 5 bets plus add 2 at BetCost 100 gives 700.
            return (Model.GetInt(Field("TotalBetCount")) + add) * BetCost;
        }

        private void CheckBetsAndSetPlayBtnAnim()
        {
            var totalBet = PlayerBets.Sum(b => b.Value);
            // The animation runs only when bets exist, Play is not already selected, and the
            // balance covers them in whole bet units. A balance of 250 at cost 100 covers 2 bets,
            // so 3 bets stop the animation.
            Model.Set(Field("PlayButtonAnim"),
                totalBet > 0
                && SelectSector != AStatePlayerBaseFruit.PLAY_SECTOR
                && !(Cash.BalanceReal / BetCost < totalBet));
        }
    }
}
