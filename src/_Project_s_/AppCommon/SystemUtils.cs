/*
 * Maps the operating system reported by RuntimeInformation to an ESystemType by checking Windows
 * first, then macOS, then Linux, and returns the first match.
 */
using System.Runtime.InteropServices;

namespace SolreTec.Common.SystemSrc
{
    public static class SystemUtils
    {
        // N200 is a terminal hardware model: the OS alone does not tell it.
        public static ESystemType GetSystemType()
        {
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                return ESystemType.Win;
            }

            if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
            {
                return ESystemType.Mac;
            }

            if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
            {
                return ESystemType.Lin;
            }

            // Any other platform ends here, so this method never returns N200.
            return ESystemType.Undefined;
        }
    }
}
