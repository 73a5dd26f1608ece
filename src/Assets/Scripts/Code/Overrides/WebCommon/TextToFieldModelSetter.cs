/*
 * Writes the formatted text into a model field, "SystemMessage" by default, on start and again on
 * each "OnDisplayChanged" event.
 */
using System;
using org.ElvoMex.Core;
using org.ElvoMex.Core.Translation;
using org.ElvoMex.Tools.Texts;
using UnityEngine;

namespace SolreTec.Tools {
    public class TextToFieldModelSetter : AHaveFormatField {
        [SerializeField] private float _delay = -1;
        [SerializeField] private string _field = "SystemMessage";

        public TextToFieldModelSetter() {
            AddStart(new Action[] {StartThis});
        }

        private void StartThis() {
            AutoBind("OnDisplayChanged", Changed);

            // A negative delay, the default -1, writes at once; zero or more stops the current
            // Path and queues the write after the wait.
            if (_delay >= 0) {
                Path.StopPath();
                Path.Wait(_delay).Action(Changed);
            }
            else {
                Changed();
            }
        }

        private void Changed() {
            Model.Set(_field, Text.Get(Format, Model));
        }
    }
}
