using System;
using org.ElvoMex.Core;
using org.ElvoMex.Core.Translation;

namespace SolreTec
{
    // Counts down and shows the text of the key with the seconds left as the system message;
    // at zero it calls the end action once.
    public class SystemMessageTimer
    {
        private readonly string _key;
        private readonly Action _onEnd;
        private int _leftMls;

        public SystemMessageTimer(string key, int timeMls, Action onEnd)
        {
            _key = key;
            _leftMls = timeMls;
            _onEnd = onEnd;
            ShowMessage();
        }

        public void RefreshTimer(int passedMls)
        {
            if (_leftMls <= 0)
            {
                return;
            }

            _leftMls -= passedMls;
            if (_leftMls > 0)
            {
                ShowMessage();
                return;
            }

            _onEnd?.Invoke();
        }

        private void ShowMessage()
        {
            Settings.GlobalModel.Set("SystemMessage", Text.Get(_key, (_leftMls + 999) / 1000));
        }
    }
}
