/*
 * Covers behaviour shared by several proxies on a fresh DiaClient base: login, security rules,
 * changing the current dossier, web parameters, the trace event, alarm counting and the SQL
 * journal. Each proxy is built from collaborator login, password, server and database name and
 * exposes its loaded state through cnx. The tests seed tables with SQL, then construct or call the
 * proxy and read cnx or the return values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BRIDATO.Log;
using ProxyWdl;
using Tests.Commun;
using Xunit;

namespace Tests.Proxies
{
    /// <summary>The proxies over the DiaClient database, called as the WinDev program calls them.</summary>
    public class ProxiesTests
    {
        [Fact]
        public void LaConnexionChargeLeCollaborateurEtUnMauvaisMotDePasseEstSignale()
        {
            string nom = DiaClient.NouvelleBase();
            // With valid credentials the collaborator is loaded along with the e-mail stored in
            // the base.
            ProxySecurite ok = new ProxySecurite(DiaClient.Collab, DiaClient.MotDePasse, MariaDb.Serveur, nom);
            Assert.True(ok.isConnecte());
            Assert.Equal("", ok.errDernierMessageErreur);
            Assert.Equal("test@cabinet.test", ok.cnx.collabEnCours.sEmail);
            Assert.NotNull(ok.RecupereReglesSecuIsuite());
            Assert.True(ok.SauvegardeReglesSecuIsuite(new BRIDATOReglesSecurite()));

            // With a bad password the constructor doesn't throw. isConnecte is false, and later
            // calls fail with "aucune connexion" in errmsg.
            ProxySecurite refuse = new ProxySecurite(DiaClient.Collab, "faux", MariaDb.Serveur, nom);
            Assert.False(refuse.isConnecte());
            Assert.Equal("Connexion impossible, authentification invalide.", refuse.errDernierMessageErreur);
            Assert.False(refuse.SauvegardeReglesSecuIsuite(new BRIDATOReglesSecurite()));
            Assert.Equal("aucune connexion", refuse.errmsg);
        }

        [Fact]
        public void SetAdrIdChangeLeDossierCourantAvecSaSocieteEtSonGenre()
        {
            string nom = DiaClient.NouvelleBase();
            // The SOCIETE and GENRE rows go in first so that ADRESSE 7 can point to them.
            MariaDb.Executer("INSERT INTO SOCIETE (SOC_CODE, SOC_I_AVAC) VALUES ('CAB', 1); INSERT INTO GENRE VALUES ('BIC');" +
                "INSERT INTO ADRESSE (ADR_ID, ADR_CODE, ADR_EMAIL, SOC_CODE, GEN_CODE) VALUES (7, 'BOULANGERIE', 'a@dossier.test', 'CAB', 'BIC')", nom);
            ProxyEspaceClient proxy = new ProxyEspaceClient(DiaClient.Collab, DiaClient.MotDePasse, MariaDb.Serveur, nom);

            proxy.SetAdrId(7);
            Assert.Equal("BOULANGERIE", proxy.cnx.adresseEnCours.sCode);
            Assert.Equal(1, proxy.cnx.adresseEnCours.oSociete.iAvac);
            Assert.Equal("BIC", proxy.cnx.adresseEnCours.oGenre.sCode);

            // The base changes behind the proxy, and cnx shows the new e-mail only after
            // miseaJourEspaceClient.
            MariaDb.Executer("UPDATE ADRESSE SET ADR_EMAIL = 'b@dossier.test'", nom);
            proxy.miseaJourEspaceClient();
            Assert.Equal("b@dossier.test", proxy.cnx.adresseEnCours.sEmail);

            // An ADR_ID with no row leaves adresseEnCours null; dossier 7 is not kept.
            proxy.SetAdrId(8);
            Assert.Null(proxy.cnx.adresseEnCours);
        }

        [Fact]
        public void LesParametresWebSeLisentDansLaBase()
        {
            string nom = DiaClient.NouvelleBase();
            MariaDb.Executer("INSERT INTO PARAMETRE (PAR_SECTION, PAR_ENTREE, PAR_VAL) VALUES ('GENERAL', 'CNX', 'cabinet')", nom);
            ProxyEspaceClient proxy = new ProxyEspaceClient(DiaClient.Collab, DiaClient.MotDePasse, MariaDb.Serveur, nom);
            Assert.Equal("cabinet", proxy.cnx.parametresWeb.getParam("GENERAL", "CNX"));
        }

        [Fact]
        public void LaTraceArriveALaProcedureWLangageSaufSansMetier()
        {
            string nom = DiaClient.NouvelleBase();
            ProxyEspaceClient proxy = new ProxyEspaceClient(DiaClient.Collab, DiaClient.MotDePasse, MariaDb.Serveur, nom);
            List<string> traces = new List<string>();
            // The procedure wrapper receives its arguments as an array, and the trace text is the
            // first one.
            WL.CWLDelegate_void_ProxyBase_eveTrace_string procedure = new WL.CWLDelegate_void_ProxyBase_eveTrace_string { ProcedureWL = p => traces.Add((string)p[0]) };
            // GetDelegate gives the ProxyBase.eveTrace handler that the proxy raises with each
            // trace line.
            proxy.evetrace += (ProxyBase.eveTrace)procedure.GetDelegate();

            proxy.SetAdrId(1);
            // Loading the dossier runs a SELECT, whose trace carries the SQL trade and the
            // RequeteLecture class.
            Assert.Contains(traces, t => t.StartsWith("PoxyWDL -  Metier : SQL - Classe : RequeteLecture - Message :SELECT"));

            int avant = traces.Count;
            // A log entry with Aucun_metier is not forwarded, so the count doesn't change.
            BRIDATOLog.Log(BRIDATOEnumLogMetier.Aucun_metier, "sans metier");
            Assert.Equal(avant, traces.Count);
        }

        [Fact]
        public void SeulesLesAlarmesOuvertesEtEchuesDuCollaborateurSontComptees()
        {
            string nom = DiaClient.NouvelleBase();
            // Of the three past TESTPROXY rows, in states 0, 1 and 4, two are counted; the row
            // dated 29991231 and the AUTRE row are left out.
            MariaDb.Executer("INSERT INTO ALARME (COL_CODE, ALARME_DATE, ALARME_HEURE, ALARME_I_ETAT) VALUES " +
                "('TESTPROXY', '20240115', '0900', 0), ('TESTPROXY', '20240301', '1430', 1), ('TESTPROXY', '20240210', '1000', 4)," +
                "('TESTPROXY', '29991231', '0800', 0), ('AUTRE', '20240115', '0900', 0)", nom);
            ProxyAlarme proxy = new ProxyAlarme(DiaClient.Collab, DiaClient.MotDePasse, MariaDb.Serveur, nom);
            Assert.Equal(2, proxy.getNbAlarme());
            proxy.Quit();
        }

        [Fact]
        public void LeJournalDesRequetesDuProxySEcritDansSqlLogDuDossierPersonnel()
        {
            string nom = DiaClient.NouvelleBase();
            ProxyEspaceClient proxy = new ProxyEspaceClient(DiaClient.Collab, DiaClient.MotDePasse, MariaDb.Serveur, nom);
            // The journal is sql.log in the user's personal folder.
            string journal = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "sql.log");
            // -1 records that the file did not exist, so finally deletes it; otherwise finally
            // cuts it back to this length.
            long avant = File.Exists(journal) ? new FileInfo(journal).Length : -1;
            try
            {
                // Logging is on only around SetAdrId(7); the query for 8 runs after it is switched
                // off and must not appear.
                proxy.Log(true);
                proxy.SetAdrId(7);
                proxy.Log(false);
                proxy.SetAdrId(8);

                string ajout;
                using (FileStream f = File.OpenRead(journal))
                {
                    // Only the text appended during the test is read.
                    f.Seek(Math.Max(avant, 0), SeekOrigin.Begin);
                    ajout = new StreamReader(f).ReadToEnd();
                }
                Assert.Contains(" # SQL .NET", ajout);
                Assert.Contains("WHERE A.ADR_ID=7 ", ajout);
                Assert.DoesNotContain("A.ADR_ID=8", ajout);
            }
            finally
            {
                // the file is left as it was found
                if (avant < 0) File.Delete(journal);
                else using (FileStream f = File.OpenWrite(journal)) f.SetLength(avant);
            }
        }
    }
}
