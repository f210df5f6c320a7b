/*
 * Reads PLANNING rows of a fresh DiaClient base through ProxyPlanning.getICSFromPLAID and compares
 * the iCalendar text with exact expected strings. SansHorodatage removes the DTSTAMP line, which
 * changes with the time of the call, so the rest can be compared character for character. An
 * unknown PLA_ID or a refused login gives an empty string, not an exception.
 */
using System.Text.RegularExpressions;
using ProxyWdl;
using Tests.Commun;
using Xunit;

namespace Tests.Proxies
{
    /// <summary>ProxyPlanning as the WinDev program calls it: a planning entry of the DiaClient base as iCalendar text.</summary>
    public class PlanningTests
    {
        /// <summary>The text without its DTSTAMP line (the time of the call).</summary>
        private static string SansHorodatage(string ics)
        {
            // The pattern includes the CRLF that ends each iCalendar line, so the whole line is
            // removed: eight digits, T, six digits, Z.
            return Regex.Replace(ics, "DTSTAMP:\\d{8}T\\d{6}Z\r\n", "");
        }

        [Fact]
        public void LeRendezVousDUnDossierSortEnICalendarEtUnIdentifiantInconnuDonneUnTexteVide()
        {
            string nom = DiaClient.NouvelleBase();
            MariaDb.Executer("INSERT INTO ADRESSE (ADR_ID, ADR_CODE) VALUES (7, 'BOULANGERIE');" +
                "INSERT INTO PLANNING (PLA_ID, ADR_ID, PLA_DEBUT, PLA_FIN, PLA_OBJET, PLA_DESCRIPTION, PLA_LIEU) VALUES " +
                "(31, 7, '2025-03-12 09:30:00', '2025-03-12 11:00:00', 'Revue du bilan', '', 'Cabinet')", nom);
            ProxyPlanning proxy = new ProxyPlanning(DiaClient.Collab, DiaClient.MotDePasse, MariaDb.Serveur, nom);

            string ics = proxy.getICSFromPLAID(31);
            // DTSTAMP is present and written in UTC form, ending in Z.
            Assert.Matches("\r\nDTSTAMP:\\d{8}T\\d{6}Z\r\n", ics);
            // UID joins the PLA_ID and the database name, and DTSTART/DTEND are local times
            // without Z. The empty PLA_DESCRIPTION produces no DESCRIPTION line.
            Assert.Equal("BEGIN:VCALENDAR\r\nVERSION:2.0\r\nPRODID:-//BRIDATO//DiaClient Planning//FR\r\nCALSCALE:GREGORIAN\r\n" +
                "BEGIN:VEVENT\r\nUID:planning-31@" + nom + "\r\nDTSTART:20250312T093000\r\nDTEND:20250312T110000\r\n" +
                "SUMMARY:Revue du bilan\r\nLOCATION:Cabinet\r\nEND:VEVENT\r\nEND:VCALENDAR\r\n", SansHorodatage(ics));

            Assert.Equal("", proxy.getICSFromPLAID(32));
            // A wrong password also gives empty text.
            Assert.Equal("", new ProxyPlanning(DiaClient.Collab, "faux", MariaDb.Serveur, nom).getICSFromPLAID(31));
        }

        [Fact]
        public void LesSeparateursSontEchappesEtUneLigneLongueEstPlieeA75OctetsSansCouperUnCaractere()
        {
            string nom = DiaClient.NouvelleBase();
            // In SQL: a backslash and a line break in the description.
            MariaDb.Executer("INSERT INTO PLANNING (PLA_ID, PLA_DEBUT, PLA_FIN, PLA_OBJET, PLA_DESCRIPTION) VALUES (5, '2025-04-01 14:00:00', '2025-04-01 15:00:00', 'Liasse, TVA'," +
                " 'Apporter : relevés, factures; le grand livre\\\\la balance\\nDéposer puis signer la liasse fiscale de l''exercice écoulé.')", nom);

            string ics = new ProxyPlanning(DiaClient.Collab, DiaClient.MotDePasse, MariaDb.Serveur, nom).getICSFromPLAID(5);
            // The comma in SUMMARY is escaped, and with no PLA_LIEU there is no LOCATION line.
            Assert.Contains("\r\nSUMMARY:Liasse\\, TVA\r\n", ics);
            Assert.DoesNotContain("LOCATION", ics);
            // Splitting on CRLF separates the folded line from its continuation.
            string[] lignes = Regex.Split(ics.Substring(ics.IndexOf("DESCRIPTION:")), "\r\n");
            // Unfolding drops the continuation's leading space. The stored backslash is written
            // doubled, and the stored line break is written as the two characters \n.
            Assert.Equal("DESCRIPTION:Apporter : relevés\\, factures\\; le grand livre\\\\la balance\\nDéposer puis signer la liasse fiscale de l'exercice écoulé.",
                lignes[0] + lignes[1].Substring(1));
            // The é that would cross the 75th byte goes to the next line.
            Assert.Equal(74, System.Text.Encoding.UTF8.GetByteCount(lignes[0]));
            Assert.StartsWith(" é", lignes[1]);
        }
    }
}
