/*
 * Builds the web text setup from the page URL: the lang field extracted from it, if present and in
 * the allowed list, picks the single language and is saved to player preferences; otherwise the
 * saved preference or English is used. The reset-block flag is set before the module is built.
 */
using System;
using System.Linq;
using org.ElvoMex.Core;
using UnityEngine;

namespace org.ElvoMex.Tools.TextLang {
    public class InitTextServiceWeb : InitTextService {
        private string _debugLang;
        private string DefaultLang => PlayerPrefs.HasKey("Lang") ? PlayerPrefs.GetString("Lang") : "en";
        
        private string[] _availableLangs = new[] { "en", "pt", "pt-br", "es" };
        
        public InitTextServiceWeb(string debugLang) {
            _debugLang = debugLang;
        }

        protected override IInitTextModule CreateInitTextModule() {
            GlobalModelFields.BlockResetLang = true;
            return new InitTextModuleSingleLang(GetLangFromUrl(Application.absoluteURL, DefaultLang));
        }

        private string GetLangFromUrl(string url, string defaultLang = "en") {
            if (string.IsNullOrWhiteSpace(url)) {
                return defaultLang;
            }

            if (!Uri.TryCreate(url, UriKind.Absolute, out Uri uri)) {
                return defaultLang;
            }

            string lang = WebUtils.ExtractField(url, "lang");
            if (string.IsNullOrEmpty(lang)) {
                return defaultLang;
            }

            // The check is exact and case-sensitive, so es passes while ES or fr fall back to the
            // default.
            if (!_availableLangs.Contains(lang)) {
                return defaultLang;
            }

            PlayerPrefs.SetString("Lang", lang);
            PlayerPrefs.Save();

            return lang;
        }
    }
}
