/*
 * Drives ProxyBRIDATOPaie through the life of a payroll database named paie_ followed by the
 * dossier code. Proxy seeds ADRESSE 7 with a random code in a fresh DiaClient base and makes it
 * current with SetAdrId. The tests then create or upgrade that database, check its validity and
 * drop it. A dossier counts as valid only with both the database and its PP_TBORD row of origin 3;
 * LignesTbord counts that row and BaseExiste looks the schema up in information_schema.
 */
using System;
using System.IO;
using BRIDATO.SQL;
using BRIDATO.Util;
using ProxyWdl;
using Tests.Commun;
using Xunit;

namespace Tests.Proxies
{
    /// <summary>
    /// ProxyBRIDATOPaie as the WinDev program calls it (administrator login): the payroll database
    /// paie_&lt;dossier code&gt; of the current dossier and its row in PP_TBORD (origin 3).
    /// </summary>
    public class PaieTests
    {
        /// <summary>A DiaClient base with the dossier 7 of a unique code; returns the proxy on it, dossier 7 current.</summary>
        private static ProxyBRIDATOPaie Proxy(out string diaclient, out string code)
        {
            diaclient = DiaClient.NouvelleBase();
            // Eight upper-case hex characters after DOS give each test its own code, and so its
            // own payroll database name.
            code = "DOS" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant();
            MariaDb.Executer("INSERT INTO ADRESSE (ADR_ID, ADR_CODE) VALUES (7, '" + code + "')", diaclient);
            ProxyBRIDATOPaie paie = new ProxyBRIDATOPaie(MariaDb.Utilisateur, MariaDb.MotDePasse, MariaDb.Serveur, diaclient);
            paie.SetAdrId(7);
            return paie;
        }

        private static long LignesTbord(string diaclient)
        {
            return (long)MariaDb.Lire("SELECT COUNT(*) FROM PP_TBORD WHERE ADR_ID = 7 AND PPTB_I_ORIGINE = 3", diaclient);
        }

        private static bool BaseExiste(string nom)
        {
            // The name is lower-cased before it is compared with SCHEMA_NAME, and the count is
            // compared with 1.
            return (long)MariaDb.Lire("SELECT COUNT(*) FROM information_schema.SCHEMATA WHERE SCHEMA_NAME = '" + nom.ToLowerInvariant() + "'", "") == 1;
        }

        [Fact]
        public void LaBasePaieSeCreeSeValideEtSeSupprimeAvecSaLigneDeTableauDeBord()
        {
            ProxyBRIDATOPaie paie = Proxy(out string diaclient, out string code);
            // Before creation the database is absent, and errmsg names the dossier code.
            Assert.False(paie.isDossierBRIDATOPaieValide());
            Assert.Equal("Le dossier paie " + code + " n'existe pas", paie.errmsg);

            // Passing errDernierMessageErreur as the assertion message shows why creation failed.
            Assert.True(paie.creeMajDossierBRIDATOPaie(), paie.errDernierMessageErreur);
            Assert.True(paie.isDossierBRIDATOPaieValide());
            // A freshly created database carries VERSION_BASE 1 in PARAMETRE.
            Assert.Equal("1", MariaDb.Lire("SELECT PAR_VAL FROM PARAMETRE WHERE PAR_SECTION='VERSION' AND PAR_ENTREE='VERSION_BASE'", "paie_" + code));
            // A second call on an up-to-date database also succeeds and still leaves exactly one
            // dashboard row.
            Assert.True(paie.creeMajDossierBRIDATOPaie());
            Assert.Equal(1L, LignesTbord(diaclient));

            // Removal drops the database and deletes its PP_TBORD row.
            Assert.True(paie.supprimeDossierBRIDATOPaie());
            Assert.False(BaseExiste("paie_" + code));
            Assert.Equal(0L, LignesTbord(diaclient));
            Assert.False(paie.isDossierBRIDATOPaieValide());
        }

        [Fact]
        public void UneBasePaieAnterieureEstMiseAJourEnGardantSesDonnees()
        {
            ProxyBRIDATOPaie paie = Proxy(out string diaclient, out string code);
            string nom = "paie_" + code;
            // The database is created empty and built from an older description, so
            // creeMajDossierBRIDATOPaie takes the upgrade path instead of creating the database.
            MariaDb.Executer("CREATE DATABASE `" + nom + "`");
            // The same table a year earlier, without its index.
            string ancienne = Path.Combine(BRIDATOFile.getRepertoireTemporaire().FullName, "D_PAIEEXPERT.INI");
            File.WriteAllText(ancienne, "[@INFO_BASE]\nVERSION_BASE=1\nDATE=20230101\n[@TABLE]\nPARAMETRE=\n[@RUBRIQUE_PARAMETRE]\n" +
                "PAR_ID=BIGINT NOT NULL AUTO_INCREMENT\nPAR_SECTION=VARCHAR(100) NOT NULL DEFAULT ''\nPAR_ENTREE=VARCHAR(100) NOT NULL DEFAULT ''\n" +
                "PAR_VAL=VARCHAR(255) NOT NULL DEFAULT ''\n[@INDEX_PARAMETRE]\nPK=PRIMARY KEY (PAR_ID)\n[@OPTION_PARAMETRE]\nENGINE=InnoDB\n");
            // creerBDD builds PARAMETRE from that INI: four columns and a primary key, with no
            // IX_PAR_SECTION index.
            new BRIDATODescriptionModele(MariaDb.Connecter(nom)).creerBDD(ancienne);
            // This row must survive the upgrade.
            MariaDb.Executer("INSERT INTO PARAMETRE (PAR_SECTION, PAR_ENTREE, PAR_VAL) VALUES ('PAIE', 'PERIODE', '202312')", nom);

            Assert.True(paie.creeMajDossierBRIDATOPaie(), paie.errDernierMessageErreur);
            // The DATE entry moves from the old description's 20230101 to 20240101.
            Assert.Equal("20240101", MariaDb.Lire("SELECT PAR_VAL FROM PARAMETRE WHERE PAR_SECTION='VERSION' AND PAR_ENTREE='DATE'", nom));
            Assert.Equal("202312", MariaDb.Lire("SELECT PAR_VAL FROM PARAMETRE WHERE PAR_SECTION='PAIE'", nom));
            // STATISTICS holds one row per indexed column, so DISTINCT counts the index once it
            // has been added.
            Assert.Equal(1L, MariaDb.Lire("SELECT COUNT(DISTINCT INDEX_NAME) FROM information_schema.STATISTICS WHERE TABLE_SCHEMA='" + nom.ToLowerInvariant() + "' AND INDEX_NAME='IX_PAR_SECTION'", nom));
            Assert.True(paie.isDossierBRIDATOPaieValide());
        }

        [Fact]
        public void SansDossierOuSansLigneDeTableauDeBordRienNEstFait()
        {
            ProxyBRIDATOPaie paie = Proxy(out string diaclient, out string code);
            // ADR_ID 99 has no ADRESSE row, so no dossier is current. Creation fails with a
            // message ending in paie_ and no code, and deletion reports the missing dossier
            // directly.
            paie.SetAdrId(99);
            Assert.False(paie.creeMajDossierBRIDATOPaie());
            Assert.Equal("Erreur lors de la création ou de la mise à jour de la base paie_", paie.errmsg);
            Assert.Contains("Un dossier est obligatoire", paie.errDernierMessageErreur);
            Assert.False(paie.supprimeDossierBRIDATOPaie());
            Assert.Equal("Un dossier est obligatoire", paie.errmsg);

            // The database without its dashboard row is not a valid payroll dossier.
            MariaDb.Executer("CREATE DATABASE `paie_" + code + "`");
            // Back on dossier 7, the database exists but has no PP_TBORD row.
            paie.SetAdrId(7);
            Assert.False(paie.isDossierBRIDATOPaieValide());
            Assert.Equal("Le dossier acdpaie " + code + " n'a pas d'entrée dans pp_tbord.", paie.errmsg);
            MariaDb.Executer("DROP DATABASE `paie_" + code + "`");

            // The proxy creates and drops databases: an administrator login only.
            Assert.Throws<BRIDATOException>(() => new ProxyBRIDATOPaie(DiaClient.Collab, DiaClient.MotDePasse, MariaDb.Serveur, diaclient));
        }
    }
}
