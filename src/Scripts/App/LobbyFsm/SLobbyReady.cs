/*
 * Lobby state that turns button and scroll input into carousel events. A short press of the first
 * or second button steps the carousel once, on release. Holding either button repeats the step
 * from CheckLongPresses, which runs on a loop and after each device event, and it flags the hold
 * so the later release adds no extra step. The double button selects, and scroll moves step the
 * carousel. Selecting a game disables input and starts loading.
 */
using System;
using org.ElvoMex.Core;
using org.ElvoMex.Tools;
using SolreTec.Common.Device;
using SolreTec.Common.Tools.Services;

namespace SolreTec.Lobby.LobbyFsm
{
    public class SLobbyReady: ASLobbyBase
    {
        private DateTime _lastInputTime;
        /// <summary>
        /// Minimum gap in milliseconds between two accepted releases; closer releases are dropped.
        /// </summary>
        private const double CLICK_DELAY = 300;

        private DateTime _lastLongClickInputTime;
        /// <summary>
        /// Milliseconds before a held button first repeats, and between later repeats.
        /// </summary>
        private const double LONG_CLICK_DELAY = 400;

        private bool _firstButtonLongPress = false;
        private bool _secondButtonLongPress = false;
        private bool _wasLongClickChecked;

        public override string StateName { get { return "Ready"; } }

        public SLobbyReady()
        {
            AddEnter(EnterThis);
            Bind<GameServiceData>("OnSelectGame", OnSelectGame);
            Bind<ECustomInputCode, bool>("OnDeviceEvent", OnDeviceEventLongPresses);
            Bind<ECustomInputCode, bool>("OnDeviceEvent", OnDeviceEvent);
            AddLoop(CheckLongPresses, 0.11f);
        }

        private void EnterThis()
        {
            GlobalModelFields.DeviceInputAvailable = true;
            Log.Info("Lobby Open");
            
            Settings.Model.Set("CarouselLobbyVisible", true);
            _firstButtonLongPress = false;
            _secondButtonLongPress = false;
            // Clears hold state so a press held before entering does not start repeating.
            _wasLongClickChecked = false;
        }

        private void OnSelectGame(GameServiceData game)
        {
            GlobalModelFields.DeviceInputAvailable = false;
            GlobalModelFields.Windows.LoadingWindow = true;
            GlobalModelFields.Services.GamesService.LoadGame(game);
        }

        private void OnDeviceEvent(ECustomInputCode key, bool value)
        {
            // A press only resets the hold flag; every action below happens on release.
            if (value)
            {
                _wasLongClickChecked = false;
                return;
            }

            // The debounce applies to all keys, and a dropped release does not move
            // _lastInputTime.
            if (
                (DateTime.UtcNow - _lastInputTime).TotalMilliseconds < CLICK_DELAY
                )
           return;
            
            _lastInputTime = DateTime.UtcNow;

            switch (key)
            {
                case ECustomInputCode.FirstButton:
                    // Example: press at 0 ms and release at 200 ms gives one Prev here. Release at
                    // 1000 ms, after repeats near 400 and 800 ms, gives none, because the hold
                    // flag is set.
                    if (_wasLongClickChecked == false)
                        InvokeBtnEvent("LobbyCarouselPrev");
                    break;
                case ECustomInputCode.SecondButton:
                     if (_wasLongClickChecked == false)
                        InvokeBtnEvent("LobbyCarouselNext");
                    break;
                case ECustomInputCode.DoubleButton:
                    InvokeBtnEvent("LobbyCarouselClick");
                    break;
                case ECustomInputCode.ScrollMoveDown:
                    InvokeBtnEvent("LobbyCarouselPrev");
                    break;
                case ECustomInputCode.ScrollMoveUp:
                    InvokeBtnEvent("LobbyCarouselNext");
                    break;
            }
        }

        private void OnDeviceEventLongPresses(ECustomInputCode key, bool value)
        {
            switch (key)
            {
                case ECustomInputCode.FirstButton:
                    _firstButtonLongPress = value;
                    // Pressing one button clears the other's hold, so only one direction repeats
                    // at a time; a release sets the flag false and stops repeats.
                    _secondButtonLongPress = false;
                    _lastLongClickInputTime = DateTime.UtcNow;
                    break;
                case ECustomInputCode.SecondButton:
                    _firstButtonLongPress = false;
                    _secondButtonLongPress = value;
                    _lastLongClickInputTime = DateTime.UtcNow;
                    break;
                    
                case ECustomInputCode.DoubleButton:
                    // Pressing both buttons cancels any hold.
                    if (value)
                    {
                        _firstButtonLongPress = false;
                        _secondButtonLongPress = false;
                    }
                    break;
            }
            
            CheckLongPresses();
        }

        private void CheckLongPresses()
        {
            if (_firstButtonLongPress == false && _secondButtonLongPress == false)
                return;
            
            if (
                (DateTime.UtcNow - _lastLongClickInputTime).TotalMilliseconds < LONG_CLICK_DELAY
            )
                return;
            
            // Restarting the timer spaces repeats LONG_CLICK_DELAY apart.
            _lastLongClickInputTime = DateTime.UtcNow;
            _wasLongClickChecked = true;
            
            if (_firstButtonLongPress)
                InvokeBtnEvent("LobbyCarouselPrev");
            else if (_secondButtonLongPress)
                InvokeBtnEvent("LobbyCarouselNext");
        }

     
        private void InvokeBtnEvent(string eventName)
        {
            // Plays the button sound before raising the carousel event.
            Model.EventManager.Invoke("OnSoundManagerPlay", "btn_any");
            Model.EventManager.Invoke(eventName);
        }
    }
}
