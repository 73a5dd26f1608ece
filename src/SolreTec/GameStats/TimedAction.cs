/*
 * Holds an action's name and its start time, neither of which changes after construction;
 * GameStats passes the UTC time.
 */
using System;

namespace SolreTec.GameStats
{
    public class TimedAction
    {
        public TimedAction(string nameAction, DateTime timeStart)
        {
            NameAction = nameAction;
            TimeStart = timeStart;
        }

        public string NameAction { get; }

        public DateTime TimeStart { get; }
    }
}
