using System;
using System.Text;
using BRIDATO.DiaClient.Gestion;

namespace BRIDATO.DiaClient.Metier
{
    /// <summary>
    /// Planning des dossiers (table PLANNING) et son export au format iCalendar (RFC 5545).
    /// </summary>
    public class BRIDATOMetierPlanning
    {
        private readonly BRIDATOBddDiaClientCnx cnx;
        private readonly BRIDATOTablePlanning tablePlanning;

        public BRIDATOMetierPlanning(BRIDATOBddDiaClientCnx cnx)
        {
            this.cnx = cnx;
            tablePlanning = new BRIDATOTablePlanning(cnx);
        }

        /// <summary>
        /// Le rendez-vous d'identifiant plaid, ou null s'il n'existe pas.
        /// </summary>
        public BRIDATOEnrPlanning recupPlanning(long plaid)
        {
            return tablePlanning.SelectUnEnregistrement(plaid);
        }

        /// <summary>
        /// Le calendrier iCalendar des rendez-vous, un VEVENT chacun (heures locales, lignes CRLF
        /// pliées à 75 octets). sNomCalendrier, s'il n'est pas vide, donne le nom du calendrier
        /// (X-WR-CALNAME).
        /// </summary>
        public string getICS(BRIDATOEnrPlanning[] plannings, string sNomCalendrier)
        {
            StringBuilder ics = new StringBuilder();
            ajouteLigne(ics, "BEGIN:VCALENDAR");
            ajouteLigne(ics, "VERSION:2.0");
            ajouteLigne(ics, "PRODID:-//BRIDATO//DiaClient Planning//FR");
            ajouteLigne(ics, "CALSCALE:GREGORIAN");
            if (!string.IsNullOrEmpty(sNomCalendrier)) ajouteLigne(ics, "X-WR-CALNAME:" + echappe(sNomCalendrier));
            string horodatage = DateTime.UtcNow.ToString("yyyyMMdd'T'HHmmss'Z'");
            foreach (BRIDATOEnrPlanning planning in plannings)
            {
                ajouteLigne(ics, "BEGIN:VEVENT");
                ajouteLigne(ics, "UID:planning-" + planning.idId + "@" + cnx.database);
                ajouteLigne(ics, "DTSTAMP:" + horodatage);
                ajouteLigne(ics, "DTSTART:" + planning.dDebut.ToString("yyyyMMdd'T'HHmmss"));
                ajouteLigne(ics, "DTEND:" + planning.dFin.ToString("yyyyMMdd'T'HHmmss"));
                ajouteLigne(ics, "SUMMARY:" + echappe(planning.sObjet));
                if (planning.sDescription != "") ajouteLigne(ics, "DESCRIPTION:" + echappe(planning.sDescription));
                if (planning.sLieu != "") ajouteLigne(ics, "LOCATION:" + echappe(planning.sLieu));
                ajouteLigne(ics, "END:VEVENT");
            }
            ajouteLigne(ics, "END:VCALENDAR");
            return ics.ToString();
        }

        /// <summary>
        /// Échappement d'une valeur TEXT : antislash, point-virgule, virgule et retours à la ligne.
        /// </summary>
        private static string echappe(string texte)
        {
            return texte.Replace("\\", "\\\\").Replace(";", "\\;").Replace(",", "\\,").Replace("\r\n", "\\n").Replace("\n", "\\n").Replace("\r", "\\n");
        }

        /// <summary>
        /// Ajoute la ligne terminée par CRLF, pliée en lignes de 75 octets UTF-8 au plus (les
        /// suivantes commencent par une espace), sans couper un caractère.
        /// </summary>
        private static void ajouteLigne(StringBuilder ics, string ligne)
        {
            int octets = 0;
            for (int i = 0; i < ligne.Length; i++)
            {
                int taille = char.IsHighSurrogate(ligne[i]) ? 4 : Encoding.UTF8.GetByteCount(ligne[i].ToString());
                if (octets + taille > 75)
                {
                    ics.Append("\r\n ");
                    octets = 1;
                }
                ics.Append(ligne[i]);
                if (char.IsHighSurrogate(ligne[i]) && i + 1 < ligne.Length) ics.Append(ligne[++i]);
                octets += taille;
            }
            ics.Append("\r\n");
        }
    }
}
