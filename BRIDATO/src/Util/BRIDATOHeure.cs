/*
 * Converts times held as fixed-width digit strings to TimeSpan or DateTime and back, and hours as
 * double to TimeSpan. HeureToTimeSpan runs HeureValide before DureeToTimeSpan, which itself checks
 * nothing. The Format value selects each method's layout.
 */
using System;
namespace BRIDATO.Util
{
    public  class BRIDATOHeure
    {
        public enum Format
        {
            /// <summary>
            /// Values 0 to 3 in that order; HHHMM is a duration with three hour digits.
            /// </summary>
            HHMM = 0, HHMMSS, HHMMSSCC, HHHMM,
            // Other name that the parts use.
            HH24MI = HHMM
        }
        /// <summary>
        /// Only the length is checked per format; HHHMM has no length rule, so its value is read as
        /// HHMM from the first four characters. Non-digit text returns false.
        /// </summary>
        public static bool HeureValide(String sVal, Format format = Format.HHMM)
        {
            if (String.IsNullOrEmpty(sVal))
                return false;
            switch (format)
            {
                case Format.HHMM:
                    if (sVal.Length != 4)
                        return false;
                    break;
                case Format.HHMMSS:
                    if (sVal.Length != 6)
                        return false;
                    break;
                case Format.HHMMSSCC:
                    if (sVal.Length != 8)
                        return false;
                    break;
            }            
            // Validation de l'heure
            if (!Int16.TryParse(sVal.Substring(0, 2), out Int16 iHH)) return false;
            // Controle du format de l'heure
            if (iHH < 0 || iHH > 23)
                return false;
            // Controle du format des minutes
            if (!Int16.TryParse(sVal.Substring(2, 2), out Int16 iMM)) return false;
            if (iMM < 0 || iMM > 59)
                return false;
            // Seconds are read only when the string is longer than four characters; the last two
            // digits of HHMMSSCC are never read.
            if (sVal.Length > 4)
            {
                // Controle du format des secondes
                if (!Int16.TryParse(sVal.Substring(4, 2), out Int16 iSS)) return false;
                if (iSS < 0 || iSS > 59)
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Parses without validation: non-digit text makes Convert.ToInt32 throw FormatException,
        /// and a string that is too short makes Substring throw. Hours above 23 are accepted, e.g.
        /// "12530" as HHHMM gives 125 h 30 min, 5 days 05:30:00.
        /// </summary>
        public static TimeSpan DureeToTimeSpan(String sval, Format format)
        {
            // Stays a zero duration for a Format value outside the switch.
            TimeSpan timespan = new TimeSpan();

            // Hours and minutes are read as HHMM before the switch; the HHHMM case reads them
            // again at other offsets.
            int ihh = Convert.ToInt32(sval.Substring(0, 2));
            int iMM = Convert.ToInt32(sval.Substring(2, 2));
            int iss = 0;
            switch (format)
            {
                case Format.HHMM:
                    timespan = new TimeSpan(ihh, iMM, 0);
                    break;
                case Format.HHMMSS:
                case Format.HHMMSSCC:
                    // For HHMMSSCC the hundredths are dropped, e.g. "08301542" gives 08:30:15.
                    iss = Convert.ToInt32(sval.Substring(4, 2));
                    timespan = new TimeSpan(ihh, iMM, iss);
                    break;
                case Format.HHHMM:
                    ihh = Convert.ToInt32(sval.Substring(0, 3));
                    iMM = Convert.ToInt32(sval.Substring(3, 2));
                    timespan = new TimeSpan(ihh, iMM, iss);
                    break;
            }                       
            return timespan; 
        }

        public static TimeSpan HeureToTimeSpan(String sval, Format format = Format.HHMM)
        {
            // An invalid value throws BRIDATOException, which also writes it to the log.
            if (!HeureValide(sval, format))
            {
                throw new BRIDATOException("Format heure invalide " + sval);
            }
            return DureeToTimeSpan(sval,  format);            
        }

        public static double TimeSpanToReel(TimeSpan timespan)
        {
            // 1 h 30 min gives 1.5.
            return timespan.TotalHours;
        }
        public static TimeSpan ReelToTimeSpan(Double dDuree)
        {          
            // Inverse of TimeSpanToReel: 1.5 gives 01:30:00.
            return TimeSpan.FromHours(dDuree);      
        }
    
        /// <summary>
        /// Left-pads with zeros up to four characters, e.g. "930" gives "0930". Strings of four
        /// characters or more come back unchanged, and null throws on Length.
        /// </summary>
        public static String formatHeure(String heureaformat)
        {
            String sRetour = heureaformat;
            // Ajout zéro si nécessaire
            for (int j = sRetour.Length; j < 4; j++)
            {
                sRetour = "0" + sRetour;
            }
            return sRetour;
        }
        /// <summary>
        /// Uses 24-hour digits with no separators; HHHMM has no output layout and gives "".
        /// </summary>
        public static String DateTimeToHeure(DateTime datetime, Format format = Format.HHMM)
        {
            switch (format)
            {
                case Format.HHMM:
                    return datetime.ToString("HHmm");
                case Format.HHMMSS:
                    return datetime.ToString("HHmmss");
                case Format.HHMMSSCC:
                    // The "ff" here gives hundredths of a second.
                    return datetime.ToString("HHmmssff");
                default:
                    return "";
            }
        }
        
        /// <summary>
        /// The date part is fixed at 1 January 2000, so only the time carries meaning. A parse or
        /// range failure, e.g. "2560" as HHMM, is rethrown as BRIDATOException. Formats other than
        /// HHMM and HHMMSS return DateTime.MinValue.
        /// </summary>
        public static DateTime HeuretoDateTime(String heure, Format format = Format.HHMM)
        {
            int iHH;
            int iMM;
            int iSS;

            switch (format)
            {
                case Format.HHMM:
                    try
                    {
                        iHH = Convert.ToInt32(heure.Substring(0, 2));
                        iMM = Convert.ToInt32(heure.Substring(2, 2));
                        return new DateTime(2000, 1, 1, iHH, iMM, 0);
                    }
                    catch
                    {
                        throw new BRIDATOException("Format d'heure HHMM incorrect ("+ heure +")");
                    }
                case Format.HHMMSS:
                    try
                    {
                        iHH = Convert.ToInt32(heure.Substring(0, 2));
                        iMM = Convert.ToInt32(heure.Substring(2, 2));
                        iSS = Convert.ToInt32(heure.Substring(4, 2));
                        return new DateTime(2000, 1, 1, iHH, iMM, iSS);
                    }
                    catch
                    {
                        throw new BRIDATOException("Format d'heure HHMM incorrect ("+ heure +")");
                    }
            }
            return DateTime.MinValue;
        }
    }
}
