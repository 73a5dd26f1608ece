using System;

namespace SolreTec.Common.CustomPlatform
{
    // An HP terminal starts as a desktop build does.
    [Serializable]
    public class StartupHpModule : StartupDesktopModule
    {
    }
}
