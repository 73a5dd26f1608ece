using System;
using System.Collections.Generic;
using System.Linq;
using org.ElvoMex.Core.Model;
using SolreTec.Common.Device;

namespace SolreTec.Common.SingleGames
{
    // Which of the player's buttons are held and since when, from the player's device events.
    public class PlayerContextInput : PlayerContext
    {
        public PlayerContextInput(int playerIndex, DynamicModel model, bool reserved = false) : base(playerIndex, model, reserved)
        {
            Model.EventManager.Bind<ECustomInputCode, bool>(CommonUtils.Event(PlayerIndex, "DeviceBtn"), OnDeviceBtn);
        }

        public Dictionary<ECustomInputCode, LongPress> LongPresses { get; } =
            Enum.GetValues(typeof(ECustomInputCode)).Cast<ECustomInputCode>().ToDictionary(code => code, code => new LongPress());

        // The game's inactivity check reads the time of the last input.
        public void ApplyAnyInput()
        {
            Model.Set("LastPlayerInput", DateTime.UtcNow);
        }

        public void ResetLongPresses()
        {
            foreach (var press in LongPresses.Values)
            {
                press.Release();
            }
        }

        private void OnDeviceBtn(ECustomInputCode key, bool down)
        {
            if (!down)
            {
                LongPresses[key].Release();
                return;
            }

            // The device turns First and Second held together into DoubleButton and sends no release for them.
            if (key == ECustomInputCode.DoubleButton)
            {
                LongPresses[ECustomInputCode.FirstButton].Release();
                LongPresses[ECustomInputCode.SecondButton].Release();
            }

            LongPresses[key].Press();
        }
    }

    public class LongPress
    {
        private DateTime _pressTime;

        public bool IsPressed { get; private set; }

        public double TimePressedMls => IsPressed ? (DateTime.UtcNow - _pressTime).TotalMilliseconds : 0;

        public bool CheckPressTime(int mls) => IsPressed && TimePressedMls >= mls;

        public void Press()
        {
            IsPressed = true;
            _pressTime = DateTime.UtcNow;
        }

        public void Release()
        {
            IsPressed = false;
        }
    }
}
