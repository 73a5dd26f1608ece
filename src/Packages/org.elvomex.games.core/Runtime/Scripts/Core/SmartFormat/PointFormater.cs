using System;
using System.Globalization;
using SmartFormat.Core.Extensions;

namespace org.ElvoMex.Core.SmartFormat
{
    // "{Value:pt(cur,0.01)}": points (credits) as money, i.e. times the denomination, with as many
    // decimals as the denomination has and a decimal point whatever the culture.
    public class PointFormater : IFormatter
    {
        public string Name { get; set; } = "pt";

        public bool CanAutoDetect { get; set; }

        public bool TryEvaluateFormat(IFormattingInfo formattingInfo)
        {
            var value = formattingInfo.CurrentValue;
            var options = formattingInfo.FormatterOptions.Split(',');
            if (value == null || !(value.GetType().IsPrimitive || value is decimal) || options[0] != "cur")
            {
                return false;
            }

            var denomination = options.Length > 1 ? decimal.Parse(options[1], CultureInfo.InvariantCulture) : 1m;
            var money = Convert.ToDecimal(value, CultureInfo.InvariantCulture) * denomination;
            formattingInfo.Write(money.ToString("F" + denomination.Scale, CultureInfo.InvariantCulture));
            return true;
        }
    }
}
