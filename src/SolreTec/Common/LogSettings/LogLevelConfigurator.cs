using log4net;
using log4net.Repository.Hierarchy;

namespace SolreTec.Common.LogSettings
{
    // Sets log4net's root level from a level name (DEBUG, INFO, WARN, ...); an unknown name changes nothing.
    public class LogLevelConfigurator
    {
        private readonly string _levelName;

        public LogLevelConfigurator(string levelName)
        {
            _levelName = levelName;
        }

        public void TriggerReconfiguration()
        {
            var hierarchy = (Hierarchy)LogManager.GetRepository(typeof(LogLevelConfigurator).Assembly);
            var level = hierarchy.LevelMap[_levelName];
            if (level != null)
            {
                hierarchy.Root.Level = level;
            }
        }
    }
}
