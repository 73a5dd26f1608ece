/*
 * Treats the format option as a translation key, parses that key's text as a SmartFormat format,
 * and formats the current value into it as a child.
 */
using org.ElvoMex.Core.Translation;
using SmartFormat.Core.Extensions;

namespace org.ElvoMex.Core.SmartFormat
{
    // "{Value:template(app.some.key)}": the value formatted by the translated text of the key.
    public class TemplateFormater : IFormatter
    {
        public string Name { get; set; } = "template";

        public bool CanAutoDetect { get; set; }

        public bool TryEvaluateFormat(IFormattingInfo formattingInfo)
        {
            var key = formattingInfo.FormatterOptions;
            // With no key there is nothing to look up, so the formatter declines the placeholder.
            if (string.IsNullOrEmpty(key))
            {
                return false;
            }

            // A key with no translation yields the key itself as the template text; using disposes
            // the parsed format after formatting.
            using var template = formattingInfo.FormatDetails.Formatter.Parser.ParseFormat(Text.Get(key));
            formattingInfo.FormatAsChild(template, formattingInfo.CurrentValue);
            return true;
        }
    }
}
