using log4net;

namespace SolreTec.Common.LogSettings
{
    // Keeps configurators in force: each is applied again whenever log4net's configuration changes.
    public static class ConfigProcessor
    {
        public static void AddConfigurator(LogLevelConfigurator configurator)
        {
            LogManager.GetRepository(typeof(ConfigProcessor).Assembly).ConfigurationChanged += (sender, e) => configurator.TriggerReconfiguration();
        }
    }
}
