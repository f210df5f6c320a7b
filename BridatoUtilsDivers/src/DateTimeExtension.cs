using System;
using System.Globalization;

namespace Bridato.UtilsDivers
{
    public static class DateTimeExtension
    {
        /// <summary>Lit une date au format donné (ex. "yyyyMMdd") ; null si la chaîne est vide ou illisible.</summary>
        public static DateTime? Parse(this string s, string format)
        {
            return DateTime.TryParseExact(s, format, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime d) ? d : (DateTime?)null;
        }
    }
}
