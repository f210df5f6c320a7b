/*
 * Checks the production-value queries: values are grouped per dossier, then per NIC, code and
 * journal, with period totals and the families that appear in the result. Saving replaces existing
 * rows and rejects a whole batch if any row is faulty. Bad periods and unknown dossiers raise
 * exceptions with set messages. Seed rows fall outside the asked periods on purpose, to check the
 * bounds.
 */
using System.Linq;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier;
using BRIDATO.Util;
using ProxyWdl;
using Tests.Commun;
using Xunit;

namespace Tests.Proxies
{
    /// <summary>
    /// ProxyAVC as the WinDev program calls it: production values of the dossiers (AVCPRODUCTIONADR)
    /// grouped by dossier, NIC, code and journal. The single-dossier calls show a MessageBox on an
    /// error: they are called here only where nothing fails.
    /// </summary>
    public class AvcTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own fresh base, and no
        /// test can see another's saved rows.
        /// </summary>
        private readonly string nom = DiaClient.NouvelleBase();
        private readonly ProxyAVC avc;

        public AvcTests()
        {
            // Three dossiers, three families and four codes. SAL, BUL and DSN carry kind 1 and ECR
            // kind 2. Dossier 3 has no values. The rows for 202312 and 202403 lie outside the
            // periods read below.
            MariaDb.Executer("INSERT INTO ADRESSE (ADR_ID, ADR_CODE) VALUES (1, 'BOULANGERIE'), (2, 'GARAGE'), (3, 'ARCHITECTE');" +
                "INSERT INTO AVCPRODUCTIONFAMILLE VALUES ('BULLETINS', 'Bulletins'), ('DECLARATIONS', 'Déclarations'), ('SAISIE', 'Saisie');" +
                "INSERT INTO AVCPRODUCTION VALUES ('SAL', 'Salariés', 1, 'BULLETINS'), ('BUL', 'Bulletins', 1, 'BULLETINS'), ('DSN', 'DSN', 1, 'DECLARATIONS'), ('ECR', 'Écritures', 2, 'SAISIE');" +
                "INSERT INTO AVCPRODUCTIONADR (ADR_ID, AVCPA_PERIODE, AVCPA_NIC, AVCP_CODE, AVCPA_JOURNAL, AVCPA_R_VALEUR) VALUES" +
                " (1, '202401', '00012', 'BUL', '', 5), (1, '202402', '00012', 'BUL', '', 6), (1, '202401', '00020', 'BUL', '', 2)," +
                " (1, '202401', '00012', 'DSN', '', 1), (1, '202312', '00012', 'BUL', '', 9), (1, '202403', '00012', 'BUL', '', 9)," +
                " (1, '202401', '', 'ECR', 'VTE', 25), (1, '202401', '', 'ECR', 'ACH', 40), (1, '202402', '', 'ECR', 'ACH', 38)," +
                " (2, '202402', '00015', 'BUL', '', 3)", nom);
            avc = new ProxyAVC(DiaClient.Collab, DiaClient.MotDePasse, MariaDb.Serveur, nom);
        }

        [Fact]
        public void LesValeursDeLaPaieSeRegroupentParDossierNicCodeEtJournalAvecLeursFamilles()
        {
            // The dossiers come back in the order of the ids given (2, 1, 3), not sorted by id.
            ProxyAVC.AvcRetour paie = avc.recupValeursPeriodePaie("202401", "202402", new long[] { 2, 1, 3 });
            Assert.Equal(new[] { "GARAGE", "BOULANGERIE", "ARCHITECTE" }, paie.Regroupement.Select(d => d.Dossier.sCode));
            BRIDATOMetierAvcproduction.RegroupDossier boulangerie = paie.Regroupement[1];
            // BUL for 202401-202402 sums 5 + 6 (NIC 00012) + 2 (NIC 00020) = 13. The 202312 and
            // 202403 rows, both worth 9, are left out.
            Assert.Equal(new[] { "BUL 202401-202402 = 13", "DSN 202401-202402 = 1" }, boulangerie.totaux.Select(t => t.ToString()));
            Assert.Equal(new[] { "00012", "00020" }, boulangerie.tabnic.Select(n => n.Nic));
            BRIDATOMetierAvcproduction.RegroupCode bul = boulangerie.tabnic[0].tabcode[0];
            Assert.Equal("BULLETINS", bul.Code.oAvcproductionfamille.sCode);
            // BUL has a single journal, the empty string, holding its two months in period order.
            Assert.Equal(new[] { "202401", "202402" }, bul.tabjournal.Single().tabvaleur.Select(v => v.sPeriode));
            // A dossier without values: its empty arrays come back null.
            Assert.Null(paie.Regroupement[2].totaux);
            Assert.Null(paie.Regroupement[2].tabnic);
            // Only families with values in the result are listed. SAISIE is missing because ECR
            // belongs to the other kind, and SAL is missing from BULLETINS because it has no
            // value.
            Assert.Equal(new[] { "BULLETINS", "DECLARATIONS" }, paie.tabfamilles.Select(f => f.famille.sCode));
            Assert.Equal(new[] { "BUL" }, paie.tabfamilles[0].codes.Select(c => c.sCode));

            // The accounting call reads dossier 1's ECR rows, grouped by journal with ACH before
            // VTE. ACH holds 40 for 202401 and 38 for 202402.
            ProxyAVC.AvcRetour compta = avc.recupValeursPeriodeCompta1Dossier("202401", "202402", 1);
            BRIDATOMetierAvcproduction.RegroupCode ecr = compta.Regroupement.Single().tabnic.Single().tabcode.Single();
            Assert.Equal(new[] { "ACH", "VTE" }, ecr.tabjournal.Select(j => j.Journal));
            Assert.Equal(new[] { 40.0, 38.0 }, ecr.tabjournal[0].tabvaleur.Select(v => v.rValeur));
            // Dossier 3 has no paie values, so its family list comes back null rather than empty.
            Assert.Null(avc.recupValeursPeriodePaie1Dossier("202401", "202402", 3).tabfamilles);

            // The full code list includes SAL even though it has no value. It is ordered by
            // family, then by code.
            Assert.Equal(new[] { "BUL", "SAL", "DSN", "ECR" }, avc.recupCodesComplet().Select(c => c.sCode));
        }

        [Fact]
        public void LesValeursSauvegardeesRemplacentCellesDejaEnBaseEtSeRelisentParFiltre()
        {
            // This row has the same dossier, period, NIC and code as the seeded value 6, so saving
            // it replaces that row.
            BRIDATOEnrAvcproductionadr fevrier = new BRIDATOEnrAvcproductionadr { idAdr = 1, sPeriode = "202402", sNic = "00012", oAvcproduction = new BRIDATOEnrAvcproduction { sCode = "BUL" }, rValeur = 7 };
            // The garage row has a new NIC, 00099, so it is added.
            BRIDATOEnrAvcproductionadr garage = new BRIDATOEnrAvcproductionadr { idAdr = 2, sPeriode = "202402", sNic = "00099", oAvcproduction = new BRIDATOEnrAvcproduction { sCode = "BUL" }, rValeur = 4 };
            Assert.True(avc.SauvegardeEnregistrements(new[] { fevrier, garage }));
            // 10 seeded rows, one replaced and one added, make 11.
            Assert.Equal(11L, MariaDb.Lire("SELECT COUNT(*) FROM AVCPRODUCTIONADR", nom));

            // All dossiers (none given), both kinds, the code BUL only.
            ProxyAVC.AvcRetour lu = avc.recupValeursPeriode(new BRIDATOAvcFiltre { sDebut = "202402", sFin = "202402", tabcodes = new[] { "BUL" } });
            Assert.Equal(new[] { "BOULANGERIE", "GARAGE" }, lu.Regroupement.Select(d => d.Dossier.sCode));
            // The total is 7, not 6 + 7, which shows the old value was replaced and not added to.
            Assert.Equal("BUL 202402-202402 = 7", lu.Regroupement[0].totaux.Single().ToString());
            // With no dossier filter, only dossiers holding matching values come back, so
            // ARCHITECTE is absent. The garage shows its seeded NIC next to the new one.
            Assert.Equal(new[] { "00015", "00099" }, lu.Regroupement[1].tabnic.Select(n => n.Nic));
            // With no code or kind filter, dossier 1's 202401 values bring families of both kinds.
            Assert.Equal(new[] { "BULLETINS", "DECLARATIONS", "SAISIE" }, avc.recupValeursPeriode(new BRIDATOAvcFiltre { sDebut = "202401", sFin = "202401", tabadrid = new long[] { 1 } }).tabfamilles.Select(f => f.famille.sCode));
        }

        [Fact]
        public void UneValeurOuUnePeriodeFautiveEstRefusee()
        {
            BRIDATOEnrAvcproductionadr bonne = new BRIDATOEnrAvcproductionadr { idAdr = 1, sPeriode = "202405", oAvcproduction = new BRIDATOEnrAvcproduction { sCode = "BUL" }, rValeur = 1 };
            // Each faulty row is saved together with a good one: an unknown dossier, month 13, an
            // unknown code, and no code at all.
            foreach (BRIDATOEnrAvcproductionadr fautive in new[] {
                new BRIDATOEnrAvcproductionadr { idAdr = 99, sPeriode = "202405", oAvcproduction = new BRIDATOEnrAvcproduction { sCode = "BUL" } },
                new BRIDATOEnrAvcproductionadr { idAdr = 1, sPeriode = "202413", oAvcproduction = new BRIDATOEnrAvcproduction { sCode = "BUL" } },
                new BRIDATOEnrAvcproductionadr { idAdr = 1, sPeriode = "202405", oAvcproduction = new BRIDATOEnrAvcproduction { sCode = "XXX" } },
                new BRIDATOEnrAvcproductionadr { idAdr = 1, sPeriode = "202405" } })
                Assert.False(avc.SauvegardeEnregistrements(new[] { bonne, fautive }));
            // No 202405 row exists afterwards, so a single faulty row also stops the good row from
            // being written.
            Assert.Equal(0L, MariaDb.Lire("SELECT COUNT(*) FROM AVCPRODUCTIONADR WHERE AVCPA_PERIODE = '202405'", nom));

            // The period and dossier checks throw BRIDATOException before any reading. A null
            // dossier list gets past the dossier check.
            Assert.Equal("Le mois 2024-1 n'est pas de la forme AAAAMM.", Assert.Throws<BRIDATOException>(() => avc.recupValeursPeriodePaie("2024-1", "202402", null)).Message);
            Assert.Equal("La période 202403 - 202401 est inversée.", Assert.Throws<BRIDATOException>(() => avc.recupValeursPeriodeCompta("202403", "202401", null)).Message);
            Assert.Equal("Le dossier 99 n'existe pas.", Assert.Throws<BRIDATOException>(() => avc.recupValeursPeriodePaie("202401", "202402", new long[] { 1, 99 })).Message);
        }
    }
}
