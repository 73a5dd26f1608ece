// Stand-in for TextMesh Pro's dropdown (nothing is shown): it keeps its options and value; setting
// a new value invokes onValueChanged, as TMP does.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_Dropdown : Selectable
    {
        [SerializeField] private int _value;

        [field: SerializeField]
        public List<OptionData> options { get; set; } = new List<OptionData>();

        [field: SerializeField]
        public DropdownEvent onValueChanged { get; set; } = new DropdownEvent();

        public int value
        {
            get => _value;
            set
            {
                if (value == _value || options.Count == 0)
                    return;
                _value = Mathf.Clamp(value, 0, options.Count - 1);
                onValueChanged.Invoke(_value);
            }
        }

        public void AddOptions(List<string> options)
        {
            foreach (var option in options)
                this.options.Add(new OptionData { text = option });
        }

        public void ClearOptions()
        {
            options.Clear();
            _value = 0;
        }

        /// <summary>
        /// Does nothing in this stub, while TMP's RefreshShownValue rewrites the caption text and
        /// image from the selected option.
        /// </summary>
        public void RefreshShownValue()
        {
        }

        [Serializable]
        public class OptionData
        {
            [field: SerializeField]
            public string text { get; set; }
        }

        [Serializable]
        public class DropdownEvent : UnityEvent<int>
        {
        }
    }
}
