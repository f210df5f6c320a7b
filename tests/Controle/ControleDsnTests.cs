using System;
using System.IO;
using System.Linq;
using SoltaZa.Entites.Dossier;
using Tests.Metier;
using Xunit;

namespace Tests.Controle
{
    /// <summary>
    /// The control of a DSN file through MetierDSNCT: ControleDSN finds the controller through Mono's
    /// registry (the stand-in stubs/DsnCtl, registered by scripts/dsnctl.sh), runs it, reads its report
    /// and stores each anomaly against its record, with its own three checks (RESULTAT_CTRL).
    /// </summary>
    public class ControleDsnTests
    {
        /// <summary>January's file without its lines of empty value, which the controller reports.</summary>
        private static string FichierPropre(DossierDsn d, out string[] lignes)
        {
            lignes = d.Generer(d.Janvier, out string fichier).Where(l => !l.EndsWith(",''")).ToArray();
            File.WriteAllLines(fichier, lignes, System.Text.Encoding.GetEncoding(1252));
            return fichier;
        }

        private static ResultatCtrl[] Resultats(DossierDsn d, long dsnId)
        {
            d.Acces.RecupResultatCtrlsParDsnId(dsnId);
            return Enumerable.Range(0, d.Acces.CompterResultatCtrlsParDsnId()).Select(d.Acces.RecupResultatCtrlsParDsnIdParIndex).ToArray();
        }

        [Fact]
        public void UnFichierSansAnomalieNeGardeQueLesTroisControlesDuProgramme()
        {
            var d = new DossierDsn();
            string fichier = FichierPropre(d, out _);

            d.Dsn.ControlerFichier(fichier, false);

            // Only ControleDSN's own checks: URSSAF's contributions against its (missing) payments,
            // and each fund with no payment in February.
            Assert.Equal(new[] { "S21.G00.20.001", "S21.G00.20.001", "S21.G00.22.001" }, Resultats(d, d.Janvier.Id).Select(r => r.Segment).OrderBy(s => s));
            Assert.False(File.Exists(Path.ChangeExtension(fichier, null) + "_BILAN.XML"));
        }

        [Fact]
        public void UneLigneMalFormeeDonneUneAnomalieBloquanteRattacheeASonEnregistrement()
        {
            var d = new DossierDsn();
            string fichier = FichierPropre(d, out string[] lignes);
            // The second employee's name and the first contract's number lose their closing quote.
            int nom = Array.IndexOf(lignes, "S21.G00.30.002,'NOM1'"), numero = Array.IndexOf(lignes, "S21.G00.40.009,'C0'");
            lignes[nom] = "S21.G00.30.002,'NOM1";
            lignes[numero] = "S21.G00.40.009,'C0";
            File.WriteAllLines(fichier, lignes, System.Text.Encoding.GetEncoding(1252));

            d.Dsn.ControlerFichiers(new[] { fichier }, false);

            ResultatCtrl[] resultats = Resultats(d, d.Janvier.Id);
            d.Acces.RecupDeclarationSalariesParDsnId(d.Janvier.Id);
            DeclarationSalarie salarie = Enumerable.Range(0, d.Acces.CompterDeclarationSalariesParDsnId()).Select(d.Acces.RecupDeclarationSalariesParDsnIdParIndex).Single(s => s.Code == "0002");
            d.Acces.RecupDeclarationContratsParDsnId(d.Janvier.Id);
            DeclarationContrat contrat = Enumerable.Range(0, d.Acces.CompterDeclarationContratsParDsnId()).Select(d.Acces.RecupDeclarationContratsParDsnIdParIndex).Single(c => c.ContratId == d.Contrats[0].Id);

            ResultatCtrl surNom = resultats.Single(r => r.Segment == "S21.G00.30.002");
            Assert.Equal(salarie.Id, surNom.CibleId);
            Assert.Equal(0, surNom.TypeMsg);
            Assert.StartsWith("Nom de famille (S21.G00.30.002 - " + (nom + 1) + ")\r\nFormat (code erreur : M001)", surNom.Msg);
            Assert.Equal(contrat.Id, resultats.Single(r => r.Segment == "S21.G00.40.009").CibleId);
            // ControleDSN's own checks are stored beside the controller's anomalies.
            Assert.Equal(5, resultats.Length);
        }

        [Fact]
        public void UneAnomalieDUnMatriculeAbsentDeLaDeclarationEstGardee()
        {
            var d = new DossierDsn();
            string fichier = FichierPropre(d, out string[] lignes);
            // The second employee, with a NIR, has a matricule that is none of the declaration's,
            // and a malformed name.
            lignes[Array.IndexOf(lignes, "S21.G00.30.019,'0002'")] = "S21.G00.30.019,'9999'";
            lignes[Array.IndexOf(lignes, "S21.G00.30.002,'NOM1'")] = "S21.G00.30.001,'180017501001234'\nS21.G00.30.002,'NOM1";
            File.WriteAllLines(fichier, lignes, System.Text.Encoding.GetEncoding(1252));

            d.Dsn.ControlerFichiers(new[] { fichier }, false);

            Assert.StartsWith("Nom de famille (S21.G00.30.002", Resultats(d, d.Janvier.Id).Single(r => r.Segment == "S21.G00.30.002").Msg);
        }

        [Fact]
        public void ControlerLaDsnLaGenereLaControleEtEnEffaceLeFichier()
        {
            var d = new DossierDsn();
            string rep = Path.Combine(Path.GetTempPath(), d.Base + "_ctl");
            Directory.CreateDirectory(rep);

            d.Dsn.ControlerDsn(d.Janvier.Id, rep, false);

            // The dossier leaves the contracts' job title blank: the empty line is reported on each contract.
            Assert.Equal(d.Contrats.Length, Resultats(d, d.Janvier.Id).Count(r => r.Segment == "S21.G00.40.006" && r.CibleId != 0));
            Assert.Empty(Directory.GetFiles(rep, "*.dsn"));
            Assert.Equal(2601, d.Dsn.VersionControleur(3));
        }
    }
}
