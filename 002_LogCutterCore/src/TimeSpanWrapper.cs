/*
 * Wraps a TimeSpan so it can be shown two ways. The plain form writes the units from the largest
 * non-zero one down to seconds. The formatted form replaces each run of letters in a format string
 * with one unit of the value, zero-padded to a width taken from the run's length, and numbers use
 * the current culture.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Globalization;

namespace LogCutter.Core
{
    public class TimeSpanWrapper : IFormattable
    {
        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>The value.</value>
        public TimeSpan Value { get; set; }

        /// <summary>
        /// Converts to string.
        /// </summary>
        public override string ToString()
        {
            // For example, 1 day 2 hours 3 minutes 4 seconds gives "1.02:03:04", 5 minutes 7
            // seconds gives "05:07", and 45 seconds gives "45".
            StringBuilder sb = new StringBuilder();
            // A negative value is written as its length with a leading minus sign.
            TimeSpan value = Value.Duration();
            if (value.Days > 0)
            {
                sb.AppendFormat("{0}.", value.Days);
            }
            // Once a larger unit is written, sb is no longer empty, so every smaller unit follows
            // even when it is zero; exactly 2 hours gives "02:00:00".
            if (value.Hours > 0
                || sb.Length > 0)
            {
                sb.AppendFormat("{0:D2}:", value.Hours);
            }
            if (value.Minutes > 0
               || sb.Length > 0)
            {
                sb.AppendFormat("{0:D2}:", value.Minutes);
            }
            if (value.Seconds > 0
                || sb.Length > 0)
            {
                sb.AppendFormat("{0:D2}", value.Seconds);
            }
            // Milliseconds are never shown, so a value under one second gives an empty string, or
            // just "-" if it is negative.
            return Value < TimeSpan.Zero ? "-" + sb : sb.ToString();
        }

        /// <summary>
        /// Formats the value of the current instance using the specified format.
        /// </summary>
        /// <param name="format">The format to use.</param>
        /// <param name="formatProvider">Not used.</param>
        /// <returns>
        /// A <see cref="T:System.String"/> containing the value of the current instance in the specified format.
        /// </returns>
        public string ToString(string format, IFormatProvider formatProvider)
        {
            // Each run of letters is one specifier; other characters are copied unchanged. The
            // format provider is never used. No format, as "{0}" passes, gives the plain text.
            if (format == null)
            {
                return ToString();
            }
            // Each whole run of letters is one token, so "hhmm" means hours padded to four digits,
            // not hours then minutes, and letters cannot appear as literal text.
            Regex regex = new Regex("[a-zA-Z]+");
            return regex.Replace(format, new MatchEvaluator(Replacement));
        }

        private string Replacement(Match match)
        {
            string pattern = match.Value;
            string s;
            // Overlapping prefixes are tested longest first: "tms" before "tm", and "ms" before
            // "m" and "s". Moving them would send "tms" to total minutes. Case is ignored.
            if (pattern.StartsWith("tms", StringComparison.OrdinalIgnoreCase))
            {
                // The width does not count the "t" or the first "ms", so "tmsss" pads the total
                // milliseconds to three characters.
                s = Value.TotalMilliseconds
                    .ToString(CultureInfo.CurrentCulture)
                    .PadLeft(pattern.Length-2, '0');
            }
            else if (pattern.StartsWith("ts", StringComparison.OrdinalIgnoreCase))
            {
                // For ts, tm, th and td only the "t" is left out of the width, so "tss" pads to
                // two characters; 90.5 seconds gives "90.5" with the culture's decimal separator.
                s = Value.TotalSeconds
                    .ToString(CultureInfo.CurrentCulture)
                    .PadLeft(pattern.Length-1, '0');
            }
            else if (pattern.StartsWith("tm", StringComparison.OrdinalIgnoreCase))
            {
                s = Value.TotalMinutes
                    .ToString(CultureInfo.CurrentCulture)
                    .PadLeft(pattern.Length-1, '0');
            }
            else if (pattern.StartsWith("th", StringComparison.OrdinalIgnoreCase))
            {
                s = Value.TotalHours
                    .ToString(CultureInfo.CurrentCulture)
                    .PadLeft(pattern.Length-1, '0');
            }
            else if (pattern.StartsWith("td", StringComparison.OrdinalIgnoreCase))
            {
                s = Value.TotalDays
                    .ToString(CultureInfo.CurrentCulture)
                    .PadLeft(pattern.Length-1, '0');
            }
            else if (pattern.StartsWith("ms", StringComparison.OrdinalIgnoreCase))
            {
                // Unit parts read Value itself, not its Duration, and pad to the full run length;
                // 1 h 2 m 3 s formatted with "hh:mm:ss" gives "01:02:03".
                s = Value.Milliseconds
                    .ToString(CultureInfo.CurrentCulture)
                    .PadLeft(pattern.Length, '0');
            }
            else if (pattern.StartsWith("s", StringComparison.OrdinalIgnoreCase))
            {
                s = Value.Seconds
                    .ToString(CultureInfo.CurrentCulture)
                    .PadLeft(pattern.Length, '0');
            }
            else if (pattern.StartsWith("m", StringComparison.OrdinalIgnoreCase))
            {
                s = Value.Minutes
                    .ToString(CultureInfo.CurrentCulture)
                    .PadLeft(pattern.Length, '0');
            }
            else if (pattern.StartsWith("h", StringComparison.OrdinalIgnoreCase))
            {
                s = Value.Hours
                    .ToString(CultureInfo.CurrentCulture)
                    .PadLeft(pattern.Length, '0');
            }
            else if (pattern.StartsWith("d", StringComparison.OrdinalIgnoreCase))
            {
                s = Value.Days
                    .ToString(CultureInfo.CurrentCulture)
                    .PadLeft(pattern.Length, '0');
            }
            else
            {
                // An unrecognised run is replaced in place by this message instead of throwing, so
                // the message appears inside the output.
                s = string.Format(CultureInfo.CurrentCulture, "Invalid format specifier: {0}", pattern);
            }
            return s;
        }

    }
}
