/*
 * Text setup fixed to the one language code given at construction. It adds the point and template
 * formatter extensions to SmartFormat's default formatter, stores the code as "Language", loads
 * its translations and sets both thread cultures to en-US.
 */
using System.Threading;
using System.Globalization;
using org.ElvoMex.Core;
using org.ElvoMex.Core.SmartFormat;
using static org.ElvoMex.Core.Settings;
using org.ElvoMex.Core.Translation;
using SmartFormat;
using SmartFormat.Extensions;

namespace org.ElvoMex.Tools.TextLang
{
    public class InitTextModuleSingleLang : InitTextModule
    {
        private string _langCode;
        public InitTextModuleSingleLang(string langCode)
        {
            _langCode = langCode;
        }
        
        public override void Init()
        {
            SmartFormat.Smart.Default.AddExtensions(new PointFormater());
            SmartFormat.Smart.Default.AddExtensions(new TemplateFormater());
            GlobalModel.Set("Language", _langCode);
            Text.Init(GetTranslatesArray(_langCode));
            // The en-US culture makes culture-dependent formatting on this thread, such as the
            // two-decimal fallback in FormatValue, use a dot as the decimal separator.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
            Log.Debug($"Set Language {_langCode}");
        }
    }
}
