/*
 * Converts between Unity quality preset names and the coarser EQualityType levels, and reads the
 * level currently active in QualitySettings.
 */
using static org.ElvoMex.Core.Settings;
using UnityEngine;

namespace SolreTec.Common.Tools
{
    public static class QualityTools
    {
        public const string VeryLow = "Very Low";
        public const string Low = "Low";
        public const string Medium = "Medium";
        public const string High = "High";
        public const string VeryHigh = "Very High";
        public const string Ultra = "Ultra";
        
        /// <summary>
        /// Folds six names into three levels: "Very Low" becomes Low, "Very High" and "Ultra"
        /// become High, and any unlisted name also becomes High.
        /// </summary>
        public static EQualityType GetType(string quality)
        {
            switch (quality)
            {
                case VeryLow:
                    return EQualityType.Low;
                case Low:
                    return EQualityType.Low;
                case Medium:
                    return EQualityType.Medium;
                case High:
                    return EQualityType.High;
                case VeryHigh:
                    return EQualityType.High;
                case Ultra:
                    return EQualityType.High;
                default:
                    return EQualityType.High;
            }
        }

        /// <summary>
        /// Returns only the three base names, so a round trip from "Very Low" comes back as "Low".
        /// </summary>
        public static string GetName(this EQualityType type)
        {
            switch (type)
            {
                case EQualityType.Low:
                    return Low;
                case EQualityType.Medium:
                    return Medium;
                case EQualityType.High:
                    return High;
                default:
                    return High;
            }
        }

        public static EQualityType GetCurrentQualityType()
        {
            // GetQualityLevel indexes the names array, so a preset with an unlisted name falls
            // through to High.
            return GetType(QualitySettings.names[QualitySettings.GetQualityLevel()]);
        }
    }
}
