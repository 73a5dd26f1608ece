/*
 * Four levels with implicit values 0–3, so ordinal comparisons follow declaration order, Info to
 * Critical.
 */
namespace SolreTec.TestBots {
    public enum LogLevel {
        Info,
        Warn,
        Error,
        Critical
    }
}
