/*
 * Base for text setters that can hold back updates: while blocked, SetText only remembers the
 * latest string, and unblocking writes that string to the UI. Subclasses supply the actual UI
 * writes.
 */
using System;
 using org.ElvoMex.Core;
using UnityEngine;

namespace SolreTec.Common.Tools
{
    public abstract class ATextCacheSetter : MonoBehaviourTool
    {
        private string _cacheStr;
        private bool _blockSetText;

        public bool BlockSetText
        {
            get => _blockSetText;

            set
            {
                // Clearing the block flushes the cached text, so only the last string set while
                // blocked is shown.
                _blockSetText = value;

                if(!value)
                    ApplyCacheText();
            }
        }

        protected ATextCacheSetter()
        {
            AddAwake(AwakeThis);
        }

        private void AwakeThis()
        {
            InitComponent();
        }

        public void SetText(string text)
        {
            if(BlockSetText)
            {
                _cacheStr = text;

                return;
            }
            
            SetTextToUI(text);
        }

        public void BlockTime(float time)
        {
            // Stopping the path first restarts the timer when BlockTime is called again, so the
            // block lasts for time counted from the latest call.
            BlockSetText = true;
            
            Path.StopPath();
            Path.Wait(time).Action(()=>
            {
                BlockSetText = false;
            });
        }

        private void ApplyCacheText()
        {
            if(_cacheStr != null)
            {
                SetTextToUI(_cacheStr);
            }

            _cacheStr = null;
        }

        public abstract void SetColor(Color clr);

        protected abstract void InitComponent();
        protected abstract void SetTextToUI(string text);
    }
}
