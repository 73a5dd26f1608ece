using System;
using FruitSlots._SRC.Data;
using org.ElvoMex.Core.Model;
using SolreTec.Common.Device;
using UnityEngine;

namespace FruitSlots._SRC.FSM_PlayerFruit
{
    // A Fruit player's state that takes input: the scroll moves the selection over the sectors
    // the state makes selectable, the buttons act on the selected one.
    public abstract class ASPBaseFruitInput : AStatePlayerBaseFruit
    {
        // Input this soon after the last click is dropped; it also swallows the release after a long press.
        private const float InputDelay = 0.3f;

        private float _inputTime = float.MinValue;

        protected ASPBaseFruitInput(int playerIndex, DynamicModel model) : base(playerIndex, model)
        {
        }

        protected int[] SelectableSectors
        {
            get => Model.Get(Field("SelectableSectors"), AllGameSectors);
            set => Model.Set(Field("SelectableSectors"), value);
        }

        protected int CurrentSelectIndex
        {
            get => Model.GetInt(Field("CurrentSelectIndex"));
            set => Model.Set(Field("CurrentSelectIndex"), value);
        }

        protected int SelectSector
        {
            get => Model.GetInt(Field("SelectSector"));
            set => Model.Set(Field("SelectSector"), value);
        }

        // The sector to select again when the player comes back from the balance error.
        protected int LastSelectSectorCache
        {
            get => Model.GetInt(Field("LastSelectSectorCache"));
            set => Model.Set(Field("LastSelectSectorCache"), value);
        }

        // The sector under the selection index, which outlives a change of the selectable sectors.
        protected int CurrentSector => SelectableSectors[CurrentSelectIndex % SelectableSectors.Length];

        protected bool CheckAvailableInput() => Time.time - _inputTime >= InputDelay;

        protected void SetInputTime()
        {
            _inputTime = Time.time;
            Input.ApplyAnyInput();
        }

        // The index hint picks the sector's place when it is there.
        protected void SelectBySector(int sector, int index = -1)
        {
            var sectors = SelectableSectors;
            var found = index >= 0 && index < sectors.Length && sectors[index] == sector
                ? index
                : Array.IndexOf(sectors, sector);
            if (found < 0)
            {
                return;
            }

            CurrentSelectIndex = found;
            SelectSector = sector;
        }

        protected void SetActiveToSelected(int sector)
        {
            SelectSector = sector;
        }

        protected virtual int NewSelectIndexHandle(int index) => index;

        // ScrollMoveDown selects the next sector, ScrollMoveUp the one before, round the panel.
        protected bool MoveScroll(ECustomInputCode key, bool value)
        {
            var sectors = SelectableSectors;
            var step = key == ECustomInputCode.ScrollMoveDown ? 1 : -1;
            var index = NewSelectIndexHandle((CurrentSelectIndex % sectors.Length + step + sectors.Length) % sectors.Length)
                % sectors.Length;
            if (sectors[index] == SelectSector)
            {
                return false;
            }

            SelectBySector(sectors[index], index);
            return true;
        }

        protected EFruitsType GetFruitTypeFromSector(int sector) => (EFruitsType) (sector - 1);

        protected void GoToBalanceError()
        {
            Parent.Change("Error");
        }
    }
}
