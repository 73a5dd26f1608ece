/*
 * Holds two static, parameterless cursor methods whose bodies are empty, so calling either changes
 * nothing.
 */
using org.ElvoMex.Core;
using static org.ElvoMex.Core.Settings;
using org.ElvoMex.Tools;
using UnityEngine;

namespace SolreTec.Common.Tools
{
    public static class CursorUtils
    {
        public static void EnableCursor()
        {
        }

        public static void DisableCursor()
        {
        }
    }
}
