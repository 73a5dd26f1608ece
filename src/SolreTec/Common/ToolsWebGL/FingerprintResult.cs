/*
 * Plain serializable data for a browser fingerprint result: visitor and request ids, a nested
 * confidence score, and basic details such as user agent, platform, language, screen, timezone and
 * touch support.
 */
using System;

namespace SolreTec.Common.ToolsWebGL
{
    [Serializable]
    public class FingerprintResult
    {
        [Serializable]
        public class Confidence
        {
            public float score;
        }

        public string visitorId;
        public string requestId;
        public Confidence confidence;

        // Basic
        public bool isBasic;
        public string userAgent;
        public string platform;
        public string language;
        public string screenResolution;
        public string timezone;
        public bool touchSupport;
    }
}
