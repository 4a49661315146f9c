/*
 * Reads typed values from the application's appSettings and falls back when a key is missing or
 * cannot be parsed.
 */
using System.Configuration;
using System.Globalization;

namespace Extensions.SharedComponents
{
    public static class AppConfigHelper
    {
        public static bool IsFeatureEnabledInAppConfig(string feature)
        {
            var value = ConfigurationManager.AppSettings[feature];

            bool enabled;
            // A missing value, an unparsable value and "false" all give false.
            return value != null && bool.TryParse(value, out enabled) && enabled;
        }

        public static double GetOptionalAppSettingValue(string key, double defaultValue)
        {
            string s = ConfigurationManager.AppSettings[key];
            double val;
            // Parsing uses the invariant culture, so "1,234.5" gives 1234.5; a missing or
            // unparsable value returns defaultValue.
            if (s != null && double.TryParse(s, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out val))
                return val;
            return defaultValue;
        }
    }
}
