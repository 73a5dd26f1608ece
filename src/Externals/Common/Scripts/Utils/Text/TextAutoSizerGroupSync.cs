/*
 * Keeps a group of text auto sizers on a common font size. Any sizer that reports a new size
 * schedules a single coroutine, and on the next frame the smallest PreferredSize in the group
 * becomes every sizer's maximum.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace SolreTec.Common.Tools
{
    public class TextAutoSizerGroupSync : MonoBehaviour
    {
        [SerializeField] private List<TextAutoSizer> _autoSizers;

        private bool _isWaitUpdate;

        private void Awake()
        {
            foreach(var autoSizer in _autoSizers)
            {
                autoSizer.SetNewSizeCallback += SetNewFontSize;
            }
        }

        private void OnDestroy()
        {
            foreach(var autoSizer in _autoSizers)
            {
                autoSizer.SetNewSizeCallback -= SetNewFontSize;
            }
        }

        private void SetNewFontSize(float size)
        {
            if(!_isWaitUpdate)
            {
                StartCoroutine(SetSizeWithDelay());
            }
        }

        private IEnumerator SetSizeWithDelay()
        {
            _isWaitUpdate = true;

            // Waiting a frame lets all sizers that change in the same frame report before the
            // minimum is taken; _isWaitUpdate drops the extra requests in the meantime.
            yield return null;

            var minPreferredSize = _autoSizers.Min(a => a.PreferredSize);

            _autoSizers.ForEach(a => a.SetMaxSize(minPreferredSize));

            _isWaitUpdate = false;
        }
    }
}
