/*
 * Shows the device's local clock time on the attached TMP_Text, rewriting it through format on the
 * interval passed to AddLoop.
 */
using System;
using org.ElvoMex.Core;
using TMPro;
using UnityEngine;

namespace SolreTec.Common.GameComponents
{
    [RequireComponent(typeof(TMP_Text))]
    public class LocalTime : MonoBehaviourTool
    {
        TMP_Text _text;
        /// <summary>
        /// {0} receives the 24-hour time string; the mspace tag gives each character a fixed width
        /// so the text does not shift as digits change.
        /// </summary>
        public string format = "<mspace=14>{0}</mspace>";

        public LocalTime()
        {
            AddStart(AwakeThis);
            AddLoop(RefreshThis, 1f);
        }

        void AwakeThis()
        {
            _text = GetComponent<TMP_Text>();
        }

        void RefreshThis()
        {
            _text.text = string.Format(format, DateTime.Now.ToString("HH:mm:ss"));
        }
    }
}
