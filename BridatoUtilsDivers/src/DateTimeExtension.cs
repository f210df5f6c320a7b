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

        /// <summary>Lit une date au format yyyyMMdd des bases ; null si la chaîne est vide ou illisible.</summary>
        public static DateTime? ToDateTime(this string s)
        {
            return Parse(s, "yyyyMMdd");
        }

        /// <summary>Compare deux dates : négatif, nul ou positif ; une date null vient avant toutes les autres.</summary>
        public static int Comparer(DateTime? d1, DateTime? d2)
        {
            return Nullable.Compare(d1, d2);
        }
    }
}
