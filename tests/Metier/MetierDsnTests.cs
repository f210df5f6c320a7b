/*
 * Checks the DSN jobs end to end, with each test building its own DossierDsn on a new database.
 * Most tests first run TerminerDeclaration or CalculerVersementsOpsDeclarationCaisse, which
 * compute the funds' OPS payments from slips, withholding and payment settings. They then either
 * read the payments back or generate the file and inspect its lines through Valeur. Expected
 * amounts are traced from the setup's figures: 2023.66 of URSSAF contributions round to 2024, and
 * 363.11 of withholding rounds to 363.
 */
using System;
using System.IO;
using System.Linq;
using SoltaZa.Entites.Dossier;
using Xunit;

namespace Tests.Metier
{
    /// <summary>
    /// The DSN jobs of 003 through the host's facades (MetierPaieAccesDonneesCT, MetierDSNCT) on
    /// MariaDB: generation of a monthly DSN (phase 3), validation of a sent file, the OPS payments of a
    /// declaration's funds and the queries.
    /// </summary>
    public class MetierDsnTests
    {
        /// <summary>
        /// Returns the value of the one line of the given rubric, where lines have the form
        /// rubric,'value'. The start skips the comma and the opening quote, and the length drops
        /// the comma and both quotes. For S90.G00.90.002,'1' (18 characters, rubric of 14) it takes
        /// 1 character from index 16. Single throws when the rubric is absent or repeated.
        /// </summary>
        private static string Valeur(string[] lignes, string rubrique)
        {
            string ligne = lignes.Single(l => l.StartsWith(rubrique + ","));
            return ligne.Substring(rubrique.Length + 2, ligne.Length - rubrique.Length - 3);
        }

        [Fact]
        public void LaDsnDuMoisDecritLEtablissementSesDeuxSalariesSesVersementsEtSesTotaux()
        {
            DossierDsn d = new DossierDsn();
            // Payments are computed before generation, and the S21.G00.20 blocks checked below
            // come from them.
            d.Dsn.TerminerDeclaration(d.Janvier.Id, 0);

            string[] lignes = d.Generer(d.Janvier, out string fichier);

            // The name is made of the current dossier code, today's date and a count ending in 1
            // for one declaration. The file holding two declarations ends in 2.
            Assert.Equal("TEST_" + DateTime.Now.ToString("yyyyMMdd") + "M_P3_RG_1.dsn", Path.GetFileName(fichier));
            // Blocks in the norm's order: header, declaration, company, establishment, its payments
            // and slip, then each employee with contract, pay and subject base.
            string[] blocs = lignes.Select(l => l.Substring(0, 10)).Where((b, i) => i == 0 || lignes[i - 1].Substring(0, 10) != b).ToArray();
            // Runs of the same 10-character block id collapse, because a line's block is kept only
            // when it differs from the previous line's. The two funds' S21.G00.20 blocks are
            // adjacent and show once, while each employee's S21.G00.30 run appears again.
            Assert.Equal(new[] { "S10.G00.00", "S10.G00.01", "S10.G00.02", "S20.G00.05", "S21.G00.06", "S21.G00.11",
                "S21.G00.20", "S21.G00.22", "S21.G00.23",
                "S21.G00.30", "S21.G00.40", "S21.G00.71", "S21.G00.50", "S21.G00.51", "S21.G00.78",
                "S21.G00.30", "S21.G00.40", "S21.G00.71", "S21.G00.50", "S21.G00.51", "S21.G00.78", "S90.G00.90" }, blocs);
            Assert.Equal("P26V01", Valeur(lignes, "S10.G00.00.006"));
            Assert.Equal("552100554", Valeur(lignes, "S10.G00.01.001"));
            // The month is written as ddMMyyyy, reordered from the stored yyyyMMdd.
            Assert.Equal("01012025", Valeur(lignes, "S20.G00.05.005"));
            Assert.Equal("00017", Valeur(lignes, "S21.G00.11.001"));
            // URSSAF's payment block comes first, as eight lines in order: OPS id, entity, the
            // bank's BIC and IBAN, the rounded slip amount, the period and mode 05.
            Assert.Equal(new[] { "S21.G00.20.001,'78300000000000'", "S21.G00.20.002,'URSSAF'", "S21.G00.20.003,'BNPAFRPPXXX'",
                "S21.G00.20.004,'FR7630004000031234567890143'", "S21.G00.20.005,'2024.00'", "S21.G00.20.006,'01012025'",
                "S21.G00.20.007,'31012025'", "S21.G00.20.010,'05'" }, lignes.SkipWhile(l => !l.StartsWith("S21.G00.20")).Take(8));
            // Two payment blocks, one per fund. The second carries DGFIP's rounded withholding.
            Assert.Equal(2, lignes.Count(l => l.StartsWith("S21.G00.20.001")));
            Assert.Contains("S21.G00.20.005,'363.00'", lignes);
            // The slip total, and the aggregated contribution's assessment of 5001, which is the
            // sum of both employees' bases.
            Assert.Contains("S21.G00.22.005,'2024.00'", lignes);
            Assert.Contains("S21.G00.23.004,'5001.00'", lignes);
            // The first name is written with its accents, and the byte check at the end relies on
            // its É.
            Assert.Contains("S21.G00.30.004,'HÉLÈNE'", lignes);
            Assert.Contains("S21.G00.40.013,'151.67'", lignes);
            // This line appears once per contract.
            Assert.Equal(2, lignes.Count(l => l == "S21.G00.71.002,'90000'"));
            // The second employee's withholding and base, which tell the two employees apart.
            Assert.Contains("S21.G00.50.009,'255.84'", lignes);
            Assert.Contains("S21.G00.78.004,'2501.00'", lignes);
            // The total counts every line of the file, the trailer included, while .002 counts the
            // declarations.
            Assert.Equal(lignes.Length.ToString(), Valeur(lignes, "S90.G00.90.001"));
            Assert.Equal("1", Valeur(lignes, "S90.G00.90.002"));
            // Written in the ANSI code page, without a byte order mark.
            byte[] octets = File.ReadAllBytes(fichier);
            // A first byte of S means no byte order mark precedes the data. 0xC9 is É in code page
            // 1252, which shows the name was written as a single byte.
            Assert.Equal((byte)'S', octets[0]);
            Assert.Contains((byte)0xC9, octets);
        }

        [Fact]
        public void LaValidationDuFichierEnvoyeRendUneLigneParVersement()
        {
            DossierDsn d = new DossierDsn();
            d.Dsn.TerminerDeclaration(d.Janvier.Id, 0);
            d.Generer(d.Janvier, out string fichier);

            // Reads the generated file back. The results are then read by count and index.
            d.Dsn.ValiderFichierDsn(fichier, true);

            // One result per S21.G00.20 payment block, URSSAF then DGFIP, in file order.
            Assert.Equal(2, d.Dsn.CompterValiderFichierDsn());
            ValidationVersementOps urssaf = d.Dsn.RecupValiderFichierDsnParIndex(0);
            // The nine fields are compared as one tuple: the payment's data, joined with the
            // declaration's sequence number and the company SIREN and establishment NIC.
            Assert.Equal(("78300000000000", "URSSAF", 2024d, "05", "20250101", "20250205100000", "732829320", "00017", true),
                (urssaf.Ops, urssaf.Entite, urssaf.Montant, urssaf.ModePaiement, urssaf.MoisPrincipal, urssaf.NumeroOrdre, urssaf.EtaSiren, urssaf.EtaNic, urssaf.Automatique));
            Assert.Equal(("DGFIP", 363d), (d.Dsn.RecupValiderFichierDsnParIndex(1).Ops, d.Dsn.RecupValiderFichierDsnParIndex(1).Montant));
        }

        [Fact]
        public void TerminerLaDeclarationCalculeLesVersementsDesDeuxCaissesEtLaMarqueGeneree()
        {
            DossierDsn d = new DossierDsn();
            // False while the only declaration still has Etat 10.
            Assert.False(d.Dsn.PresenceDsnPhase3Generees(d.Eta.Id));

            d.Dsn.TerminerDeclaration(d.Janvier.Id, 0);

            // URSSAF: the slip's aggregated contributions (1234.56 + 789.10) rounded to the euro;
            // DGFIP: the withholding tax of the two payments (107.27 + 255.84), rounded.
            VersementOps[] versements = d.VersementsOps();
            // Payments are ordered by Id so the check does not depend on read order. Both cover
            // the month and take mode 05 from the OPS setting.
            Assert.Equal(new[] { ("URSSAF", 2024d, "20250101", "20250131", "05"), ("DGFIP_PAS", 363d, "20250101", "20250131", "05") },
                versements.OrderBy(v => v.Id).Select(v => (v.Entite, v.Montant, v.DateDeb, v.DateFin, v.ModePaiment)));
            // Each payment takes its bank from its fund's payment setting.
            Assert.All(versements, v => Assert.NotEqual(0, v.BanqueId));
            Dsn dsn = d.Acces.RecupDsn(d.Janvier.Id);
            // Termination sets Etat 20 and stamps today's date, in yyyyMMdd, as DateGen.
            Assert.Equal((20, DateTime.Today.ToString("yyyyMMdd")), (dsn.Etat, dsn.DateGen));
            Assert.True(d.Dsn.PresenceDsnPhase3Generees(d.Eta.Id));
            // One line per payment of that OPS id in the given year, with fields month yyyyMM,
            // start, end, entity, amount with two decimals and mode. Each field is followed by a
            // semicolon and the line ends in CRLF. A year with no payment gives an empty string.
            Assert.Equal("202501;20250101;20250131;URSSAF;2024.00;05;\r\n", d.Dsn.ListePaiementOps(d.Eta.Id, "78300000000000", 2025));
            Assert.Equal("", d.Dsn.ListePaiementOps(d.Eta.Id, "78300000000000", 2024));
        }

        [Fact]
        public void UnRecalculRemplaceLesVersementsEtReporteUnMoisNegatifSurLeSuivant()
        {
            DossierDsn d = new DossierDsn();
            // A payment entered by hand, which the recalculation has to replace.
            d.Acces.SauverVersementOps(new VersementOps { DeclarationCaisseId = d.Urssaf.Id, Entite = "URSSAF", DateDeb = "20250101", DateFin = "20250131", MontantSaisiEnr = 50, ModePaiment = "05" }, true);
            // A December slip of the same contract whose contributions are negative (a refund).
            BordereauCotisation decembre = d.Acces.SauverBordereauCotisation(new BordereauCotisation { DeclarationContratCaisseId = d.DccUrssaf.Id, DateDebRatt = "20241201", DateFinRatt = "20241231" });
            // No assessment amount is set, so only the -100 contribution counts.
            d.Acces.SauverCotisationAgregee(new CotisationAgregee { BordereauCotisationId = decembre.Id, Code = "100", AssQual = "920", CotMontantCalc = -100, Ordre = 3 }, false);

            // The calculation runs twice: the second run has to replace the first run's payment
            // rather than add another.
            d.Dsn.CalculerVersementsOpsDeclarationCaisse(d.Urssaf);
            d.Dsn.CalculerVersementsOpsDeclarationCaisse(d.Urssaf);

            // One payment remains for the month. The slip's 2023.66 minus the 100 carried from the
            // negative month gives 1923.66, rounded to 1924, and the hand-entered 50 is gone.
            Assert.Equal(new[] { ("20250101", 1924d) }, d.VersementsOps().Select(v => (v.DateDeb, v.Montant)));
        }

        [Fact]
        public void SansParametrageDeVersementPourLEtablissementRienNEstRecalcule()
        {
            DossierDsn d = new DossierDsn();
            d.Acces.SauverVersementOps(new VersementOps { DeclarationCaisseId = d.Urssaf.Id, Entite = "URSSAF", DateDeb = "20250101", DateFin = "20250131", MontantSaisiEnr = 50, ModePaiment = "05" }, true);

            // Consolidated view of an establishment that has no OPS payment setting.
            d.Dsn.TerminerDeclaration(d.Janvier.Id, 999);

            // The hand-entered payment remains unchanged.
            Assert.Equal(new[] { 50d }, d.VersementsOps().Select(v => v.Montant));
        }

        [Fact]
        public void LaRegularisationDuPrelevementALaSourceEntreDansLeVersementDgfip()
        {
            DossierDsn d = new DossierDsn();
            // Loads the second contract's payments for the declaration into the facade, where
            // index 0 is its only payment.
            d.Acces.RecupVersementsParContratDsn(d.Contrats[1].Id, d.Janvier.Id);
            // A negative regularisation recorded on that payment.
            d.Acces.SauverRegularisationPas(new RegularisationPas { VersementId = d.Acces.RecupVersementsParContratDsnParIndex(0).Id, DateMois = "20241201", TypeRegPas = "01", Mtt = -63.4 });

            d.Dsn.CalculerVersementsOpsDeclarationCaisse(d.Dgfip);

            // 363.11 - 63.40 = 299.71, rounded to 300, so the DGFIP payment covers withholding
            // plus regularisations.
            Assert.Equal(new[] { ("DGFIP_PAS", 300d) }, d.VersementsOps().Select(v => (v.Entite, v.Montant)));
        }

        [Fact]
        public void UneCotisationEtablissementSansDatesDeRattachementArreteLeCalculAgircArrco()
        {
            DossierDsn d = new DossierDsn();
            // A third fund with its own type and OPS id, on the same declaration and bank.
            DeclarationCaisse arrco = d.NouvelleCaisse(d.Janvier, "01", "A0001", d.Banque.Id, "ARRCO", out DeclarationContratCaisse dcc);
            // Establishment contribution saved without DateDebRatt or DateFinRatt.
            d.Acces.SauverCotisationEtablissement(new CotisationEtablissement { DeclarationContratCaisseId = dcc.Id, Code = "001", MontantCalc = 10 }, false);

            // ThrowsAny accepts the exception type or any type derived from it, so only the
            // message is pinned down.
            Exception e = Assert.ThrowsAny<Exception>(() => d.Dsn.CalculerVersementsOpsDeclarationCaisse(arrco));
            Assert.Equal("Les dates de rattachement de certaines cotisations établissement ne sont pas correctement renseignées.", e.Message);
        }

        [Fact]
        public void LesDeclarationsDUnMemePointDeDepotVontDansUnFichierEtLesAutresSontRefusees()
        {
            DossierDsn d = new DossierDsn();
            Dsn fevrier = d.NouvelleDsn("20250201", "20250305100000");
            // The conditional makes Generer run before its out value is read, so dossier is the
            // folder the first file was written to.
            string dossier = Path.GetDirectoryName(d.Generer(d.Janvier, out string premier) == null ? null : premier);

            // Two declarations with the same depot, 01, go into one file.
            string noms = d.Dsn.GenererDsns(new[] { d.Janvier, fevrier }, dossier, true, false);

            // The count suffix is 2 for two declarations.
            Assert.Equal("TEST_" + DateTime.Now.ToString("yyyyMMdd") + "M_P3_RG_2.dsn", noms);
            string[] lignes = File.ReadAllLines(Path.Combine(dossier, noms), System.Text.Encoding.GetEncoding(1252));
            // Header field .005 reads 02, there is one S20 block per month in list order, and the
            // trailer counts 2 declarations.
            Assert.Equal(new[] { "S10.G00.00.005,'02'", "S20.G00.05.005,'01012025'", "S20.G00.05.005,'01022025'", "S90.G00.90.002,'2'" },
                lignes.Where(l => l.StartsWith("S10.G00.00.005") || l.StartsWith("S20.G00.05.005") || l.StartsWith("S90.G00.90.002")));
            // The line total covers both declarations.
            Assert.Equal(lignes.Length.ToString(), Valeur(lignes, "S90.G00.90.001"));

            Dsn autreDepot = d.NouvelleDsn("20250301", "20250405100000", "03");
            // A declaration whose depot differs from the others is refused, and the message names
            // that depot.
            Exception e = Assert.ThrowsAny<Exception>(() => d.Dsn.GenererDsns(new[] { d.Janvier, autreDepot }, dossier, true, false));
            Assert.Equal("\"03\" n'est pas un point de dépôt valide.", e.Message);
        }

        [Fact]
        public void LaGenerationRefuseUneDeclarationAbsenteDuDossierOuDeNatureHistorique()
        {
            DossierDsn d = new DossierDsn();
            string dossier = Path.GetTempPath();

            // A Dsn that was never saved, so its month has no declaration in the dossier.
            Exception e = Assert.ThrowsAny<Exception>(() => d.Dsn.GenererDsn(new Dsn { Nature = "01", DateMois = "20250201" }, dossier, false));
            Assert.Equal("Aucune déclaration du mois 20250201 dans le dossier : la DSN ne peut pas être générée.", e.Message);

            // A declaration of nature 06, saved in phase 3.
            Dsn historique = d.Acces.SauverDsn(new Dsn { Nature = "06", TypeDsn = "01", Fraction = 11, NumOrdre = "1", DateMois = "20241201", Champ = "01", EtablissementId = d.Eta.Id, Phase = 3, Depot = "01" });
            e = Assert.ThrowsAny<Exception>(() => d.Dsn.GenererDsn(historique, dossier, false));
            Assert.Equal("Il n'est pas possible de générer une DSN de nature historique en phase 3.", e.Message);
        }

        [Fact]
        public void UnCodeDeDeductionEstEcritSansAssietteAvecLeMontantDeSigneInverse()
        {
            DossierDsn d = new DossierDsn();
            // A deduction of 312.50, entered as negative on the existing slip with no assessment
            // amount.
            d.Acces.SauverCotisationAgregee(new CotisationAgregee { BordereauCotisationId = d.Bordereau.Id, Code = "018", AssQual = "920", CotMontantCalc = -312.5, Ordre = 3 }, false);
            // Format DED on code 018 is what makes the generator treat this contribution as a
            // deduction.
            d.Acces.SauverCodesTypePers(new[] { new SoltaZa.Entites.Standard.CodeTypePers { Code = "018", Libelle = "Réduction générale", Format = "DED" } });
            // The finally block empties the saved code types even when an assertion fails, so the
            // DED format does not remain once the test ends.
            try
            {
                string[] lignes = d.Generer(d.Janvier, out _);

                // The contribution's lines are the code, the qualifier, then the amount as a
                // positive 312.50, with no .004 base line between them.
                Assert.Equal(new[] { "S21.G00.23.001,'018'", "S21.G00.23.002,'920'", "S21.G00.23.005,'312.50'" },
                    lignes.SkipWhile(l => l != "S21.G00.23.001,'018'").TakeWhile(l => l.StartsWith("S21.G00.23")).Take(3));
                // The slip's total is the rounded sum of all its contributions: 2023.66 - 312.50.
                Assert.Contains("S21.G00.22.005,'1711.00'", lignes);
            }
            finally
            {
                d.Acces.ViderCodesTypePers();
            }
        }

        [Fact]
        public void LesRequetesTrouventLePointDeDepotEtLaDerniereDsnMensuelleDuContrat()
        {
            DossierDsn d = new DossierDsn();
            // For a month before any declaration, 01 is expected.
            Assert.Equal("01", d.Dsn.PointDepotParDefaut(d.Eta.Id, "202412"));
            d.NouvelleDsn("20250201", "20250305100000", "02");
            // Each month expects the depot of the latest declaration up to it: January's 01, then
            // February's 02 for March.
            Assert.Equal("01", d.Dsn.PointDepotParDefaut(d.Eta.Id, "202501"));
            Assert.Equal("02", d.Dsn.PointDepotParDefaut(d.Eta.Id, "202503"));

            // February's declaration has no contract row, so January is the latest monthly
            // declaration that holds the contract.
            Assert.Equal(d.Janvier.Id, d.Dsn.TrouverDsnMensuellePrecedente(d.Contrats[0].Id, "202503").Id);
            // There is no declaration before that month, so the result is null.
            Assert.Null(d.Dsn.TrouverDsnMensuellePrecedente(d.Contrats[0].Id, "202412"));
            // A declaration that cancels January hides it.
            Dsn annule = d.Acces.SauverDsn(new Dsn { Nature = "01", TypeDsn = "04", Fraction = 11, NumOrdre = "20250210100000", DateMois = "20250101", Champ = "01", EtablissementId = d.Eta.Id, Phase = 3, Depot = "01", DsnLieeId = d.Janvier.Id });
            // Contract row that ties the contract to the linked declaration. Once it exists, the
            // contract's January declaration is no longer found.
            d.Acces.SauverDeclarationContrat(new DeclarationContrat { DsnId = annule.Id, ContratId = d.Contrats[0].Id, SalarieId = d.Acces.RecupContrat(d.Contrats[0].Id).SalarieId, EtablissementId = d.Eta.Id, Numero = "C0", DateDeb = "20230301" });
            Assert.Null(d.Dsn.TrouverDsnMensuellePrecedente(d.Contrats[0].Id, "202503"));
        }
    }
}
