/*
 * Base for the screen settings FSM states, giving them a count of connected displays read from
 * Unity's display layout.
 */
using System.Collections.Generic;
using org.ElvoMex.Core.FiniteStateMachine;
using UnityEngine;

namespace SolreTec.Common.SystemSrc.CommonScenes.ScreenSettings
{
    public class ScreenSettingsBaseState : FSMState
    {
        protected int GetMonitorsCount()
        {
            var displays = new List<DisplayInfo>();
            Screen.GetDisplayLayout(displays);
            return displays.Count;
        }
    }
}
