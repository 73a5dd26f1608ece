/*
 * Sets up text at startup: Init registers two formatter extensions, takes the language from the
 * global model or else from the saved preference or English, stores that back, loads its
 * translation sets and fixes thread cultures to en-US.
 */
using System.Globalization;
using System.Threading;
using org.ElvoMex.Core;
using static org.ElvoMex.Core.Settings;
using org.ElvoMex.Core.SmartFormat;
using org.ElvoMex.Core.Translation;
using SmartFormat;
using SmartFormat.Extensions;
using UnityEngine;

namespace org.ElvoMex.Tools.TextLang {
    public class InitTextModule : IInitTextModule {

        private string DefaultLang => PlayerPrefs.HasKey("Lang") ? PlayerPrefs.GetString("Lang") : "en";

        public virtual void Init() {
            Smart.Default.AddExtensions(new PointFormater());
            Smart.Default.AddExtensions(new TemplateFormater());
            
            string language = GlobalModel.GetString("Language", "");
            if (string.IsNullOrEmpty(language)) {
                language = DefaultLang;
                GlobalModel.Set("Language", DefaultLang);
            }
            Text.Init(GetTranslatesArray(language));
            // Forcing en-US keeps number and date formatting independent of the device locale.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");

            Log.Debug($"Set Language {language}");
        }

        /// <summary>
        /// Maps a code to translation sets in fallback order; pt and pt-br share one set, and any
        /// other code, such as fr, yields en then common.
        /// </summary>
        protected virtual string[] GetTranslatesArray(string code) {
            switch (code) {
                case "es":
                    return new[] {"es", "en", "common"};
                case "pt":
                case "pt-br":
                    return new[] {"pt-br", "en", "common"};
                default:
                    return new[] {"en", "common"};
            }
        }

        private string GetDefaultLang() {
            return "en";
        }
    }
}
