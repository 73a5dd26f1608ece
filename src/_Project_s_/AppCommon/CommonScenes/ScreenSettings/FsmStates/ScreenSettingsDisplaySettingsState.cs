/*
 * Edits which display is main and which is second. Unapplied choices are held in _mainDisplay and
 * _secondDisplay until Apply copies them into the applied fields of GlobalModelFields.Display.
 * Enter reloads the choices from the applied values, so leaving with Close discards edits.
 * Dropdowns show 1-based labels while the fields hold 0-based indices. The two choices are kept
 * distinct by moving the other one to the first free display.
 */
using System.Collections.Generic;
using org.ElvoMex.Core;
using org.ElvoMex.Core.FiniteStateMachine;
using static org.ElvoMex.Core.Settings;
using org.ElvoMex.Tools;
using SolreTec.Common.Displays;
using UnityEngine;

namespace SolreTec.Common.SystemSrc.CommonScenes.ScreenSettings
{
    /// <summary>
    /// Состояние выбора дисплеев.
    /// </summary>
    public class ScreenSettingsDisplaySettingsState : ScreenSettingsBaseState
    {
        /// <inheritdoc />
        public override string StateName => "DisplaySettings";
        
        /// <summary>
        /// Конструктор состояния.
        /// </summary>
        public ScreenSettingsDisplaySettingsState()
        {
            AddEnter(Enter);
            AddExit(Exit);
            
            Bind<string>("OnBtn", OnBtn);
            Bind<string, string>("OnDropdownValueChanged", OnDropdownValueChanged);
        }

        /// <summary>
        /// Working copies of the display choices as 0-based indices; they differ from the applied
        /// ones only until Apply or the next Enter.
        /// </summary>
        private int _mainDisplay;
        private int _secondDisplay;
        /// <summary>
        /// Monitor count read on Enter; it sets how many dropdown options are built.
        /// </summary>
        private int _displays;

        private void Enter()
        {
            _displays = GetMonitorsCount();
            
            Model.Set("DisplaySettingsWindow", true);
            
            // The second-display toggle is also edited as a working copy, reset here to its
            // applied value.
            GlobalModelFields.Display.SecondDisplayEnable = GlobalModelFields.Display.AppliedSecondDisplayEnabled;
            ResetSelectedValues();
            RefreshDisplays();
        }
        
        private void RefreshDisplays()
        {
            SetDisplayDrop("Main", _mainDisplay);
            SetDisplayDrop("Second", _secondDisplay);
        }
        
        private void Exit()
        {
            Model.Set("DisplaySettingsWindow", false);
        }

        private void OnBtn(string btn)
        {
            switch (btn)
            {
                case "SecondDisplay":
                    var enableSecondDisplay = !GlobalModelFields.Display.SecondDisplayEnable;
                    GlobalModelFields.Display.SecondDisplayEnable = enableSecondDisplay;
                    // Turning the second display off discards unapplied picks by restoring the
                    // applied indices.
                    if (!enableSecondDisplay)
                        ResetSelectedValues();
                    RefreshDisplays();
                    break;
                case "Apply":
                    Apply();
                    break;
                case "Close":
                    Parent.Change("Ready");
                    break;
            }
        }

        private void ResetSelectedValues()
        {
            _mainDisplay = GlobalModelFields.Display.AppliedMainDisplayIndex;
            _secondDisplay = GlobalModelFields.Display.AppliedSecondDisplayIndex;
        }

        private void OnDropdownValueChanged(string dropdown, string value)
        {
            var selected = -1;
            // A non-numeric value returns early and leaves both choices unchanged.
            if (!int.TryParse(value, out selected))
                return;
            
            // Labels are 1-based, so picking "2" selects index 1.
            selected--;
            
            switch (dropdown)
            {
                case "MainDisplay":
                    _mainDisplay = selected;
                    // Keeps the two choices distinct. For example, setting main to 1 while second
                    // is also 1 moves second to the first other display, index 0.
                    if (_mainDisplay == _secondDisplay)
                        _secondDisplay = GetAnyOtherDisplayIndex(_mainDisplay);
                    RefreshDisplays();
                    break;
                case "SecondDisplay":
                    _secondDisplay = selected;
                    // Unlike the main case, this one refreshes the dropdowns only when the main
                    // choice had to move.
                    if (_secondDisplay == _mainDisplay)
                    {
                        _mainDisplay = GetAnyOtherDisplayIndex(_secondDisplay);
                        RefreshDisplays();
                    }
                    break;
            }
        }

        private void Apply()
        {
            Log.Info($"Apply monitor settings - main={_mainDisplay}, secondEnable={GlobalModelFields.Display.SecondDisplayEnable}, second={_secondDisplay}");
            GlobalModelFields.Display.AppliedSecondDisplayEnabled = GlobalModelFields.Display.SecondDisplayEnable;
            if (GlobalModelFields.Display.SecondDisplayEnable)
            {
                GlobalModelFields.Display.AppliedMainDisplayIndex = _mainDisplay;
                GlobalModelFields.Display.AppliedSecondDisplayIndex = _secondDisplay;
            }
            else
            {
                // With the second display off, main is reset to 0 and second to the first other
                // index, which is -1 when only one display is laid out.
                GlobalModelFields.Display.AppliedMainDisplayIndex = 0;
                GlobalModelFields.Display.AppliedSecondDisplayIndex = GetAnyOtherDisplayIndex(0);
            }
            // Runs after the applied fields are written, because it reads them to decide which
            // displays to switch off.
            ScreenSettingsModel.DeactivateUnusedDisplays();
            Parent.Change("Ready");
        }
        
        /// <summary>
        /// Returns the layout position of the display hosting the main window, or -1 when no layout
        /// entry equals it.
        /// </summary>
        private int GetCurrentDisplayIndex()
        {
            var displayLayouts = new List<DisplayInfo>();
            Screen.GetDisplayLayout(displayLayouts);
            
            var currentLayout = Screen.mainWindowDisplayInfo;
            for (var i = 0; i < displayLayouts.Count; ++i)
            {
                var info = displayLayouts[i];
                if (info.Equals(currentLayout))
                    return i;
            }
            
            return -1;
        }
        
        /// <summary>
        /// Counts displays from Screen.GetDisplayLayout rather than _displays. It returns the
        /// lowest index other than exclude: 1 for exclude 0, 0 for any other exclude, and -1 when
        /// no other index exists.
        /// </summary>
        private int GetAnyOtherDisplayIndex(int exclude)
        {
            var displayLayouts = new List<DisplayInfo>();
            Screen.GetDisplayLayout(displayLayouts);
            
            for (var i = 0; i < displayLayouts.Count; ++i)
            {
                if (i != exclude)
                    return i;
            }
            
            return -1;
        }

        /// <summary>
        /// Builds labels 1 to _displays, skipping exclude (none by default). It then publishes the
        /// options and the 0-based selection and raises On{dropDown}DisplayRefresh so the dropdown
        /// redraws.
        /// </summary>
        private void SetDisplayDrop(string dropDown, int currentIndex, int exclude = -1)
        {
            var options = new List<string>();
            for (var i = 0; i < _displays; ++i)
            {
                if (i != exclude)
                    options.Add($"{(i + 1)}");
            }
            Model.Set($"{dropDown}DisplayOptions", options);
            Model.Set($"{dropDown}DisplayIndex", currentIndex);
            Model.EventManager.Invoke($"On{dropDown}DisplayRefresh");
        }
    }
}
