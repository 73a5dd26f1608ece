/*
 * Formats game values, tags digits for rich text and records language changes. Values are integers
 * in hundredths. FormatValue reads the "ValueFormat" and "Currency" strings from Model and passes
 * the value to SmartFormat. When no format is set, it falls back to a plain two-decimal string.
 * The int, uint and ulong overloads all lead into the long versions. UpdateLang writes a changed
 * language to GlobalModel and PlayerPrefs and raises the "NeedLangUpdate" flag that the
 * reload-state check reads.
 */
using System;
using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
using static org.ElvoMex.Core.Settings;
using org.ElvoMex.Core.Translation;
using org.ElvoMex.Tools;
using UnityEngine;
using UnityEngine.UI;
using System.Text.RegularExpressions;
using System.Text;

namespace SolreTec
{
    public static class GameUtils
    {
        public static void UpdateLang(string lang)
        {
            // While GlobalModelFields.BlockResetLang is set, every incoming device language is
            // ignored.
            if (GlobalModelFields.BlockResetLang)
            {
                return;
            }
            if (string.IsNullOrEmpty(lang))
            {
                Log.Warn("Get Empty Lang in Device Info");
                return;
            }
            // The language is lowercased before comparing, so "EN" and "en" count as the same. An
            // unset stored language compares as "en".
            lang = lang.ToLower();
            if (GlobalModel.GetString("Language", "en") != lang)
            {
                Log.Warn($"Set New Lang {lang}");
                // This flag is what later sends the reload check to the "LangUpdateReload" state.
                Model.Set("NeedLangUpdate", true);
                GlobalModel.Set("Language", lang);
                PlayerPrefs.SetString("Lang", lang);
                PlayerPrefs.Save();
            }
        }
        
        /// <summary>
        /// Strings of one character are returned unchanged. Longer ones get only the first
        /// character upper-cased, so "bet" becomes "Bet".
        /// </summary>
        public static string FirstCharToUpper(string input)
            => input.Length > 1 ? input[0].ToString().ToUpper() + input.Substring(1) : input;
        
        public static string GetFormattedValueString(long value, string currency = "")
        {
            return FormatValue(value);
        }
        
        public static string FormatValue(this long value)
        {
            var format = Model.GetString("ValueFormat");
            
            if (string.IsNullOrEmpty(format))
            {
                // The value is in hundredths, so 12345 prints as "123.45" in the current thread
                // culture.
                return $"{value / 100.0:F2}";
            }

            var currency = Model.GetString("Currency");
            return string.IsNullOrEmpty(currency) ? SmartFormat.Smart.Format(format, new TextFormatValueCur(value, "")) : SmartFormat.Smart.Format(format, new TextFormatValueCur(value, currency));
        }
        
        public static string FormatValue(this long value, string format, string currency)
        {
            return string.IsNullOrEmpty(format) ? $"{value / 100.0:F2}" : SmartFormat.Smart.Format(format, new TextFormatValueCur(value, string.IsNullOrEmpty(currency) ? "" : currency));
        }

        public static string FormatValue(this ulong value, string format, string currency)
        {
            return FormatValue((long)value, format, currency);
        }
        
        public static string FormatValue(this ulong value)
        {
            return FormatValue((long)value);
        }
        
        public static string FormatValue(this int value)
        {
            return ((long)value).FormatValue();
        }
        
        public static string FormatValue(this uint value)
        {
            return ((long) value).FormatValue();
        }
        
        public static string FormatKfFast(this long value)
        {
            // The integer is split into whole and hundredths parts. For 12345, r = 123 and s = 45,
            // giving "123.45x". s is padded to two digits, so 105 reads "1.05x".
            var r = value / 100;
            var s = value - r * 100;
            return $"{r}.{s:D2}x";
        }
        
        public static string FormatKfFast(this int value)
        {
            return ((long)value).FormatKfFast();
        }

        public static string FormatMonospace(this string text, int mspace)
        {
            // Each run of digits is wrapped on its own, so "1.5" gets two mspace tags: one around
            // "1" and one around "5".
            return Regex.Replace(text, @"\d+", m => $@"<mspace={mspace}>{m.Value}</mspace>");
        }
        
        public static string FormatSize(this string text, int sizeDiff)
        {
            // Positive size changes get an explicit plus sign: 4 writes "<size=+4>", while -2 and
            // 0 write "<size=-2>" and "<size=0>".
            return Regex.Replace(text, @"\d+", m => $@"<size={(sizeDiff > 0 ? $"+{sizeDiff}" : (object)sizeDiff)}>{m.Value}</size>");
        }
        
        public static string FormatSizeMaterial(this string text, int sizeDiff, string material)
        {
            return Regex.Replace(text, $@"\d+", m => $@"<size={(sizeDiff > 0 ? $"+{sizeDiff}" : (object)sizeDiff)}><material=""{material}"">{m.Value}</material></size>");
        }
        
        public static string FormatMonospaceSizeMaterial(this string text, int mspace, int sizeDiff, string material)
        {
            return Regex.Replace(text, $@"\d+", m => $@"<mspace={mspace}><size={(sizeDiff > 0 ? $"+{sizeDiff}" : (object)sizeDiff)}><material=""{material}"">{m.Value}</material></size></mspace>");
        }
        
        public static float CycleClamp01(float v) => CycleClamp(v, 1f);

        public static float CycleClamp(float v, float max)
        {
            // Negative inputs are shifted up by one period. With max 1, -0.25 gives -0.25 + 1 =
            // 0.75; the other branch turns 2.5 into 0.5.
            if (v < 0f) return (v % max) + max;

            return v % max;
        }
    }
}
