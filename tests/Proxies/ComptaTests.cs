/*
 * Builds a fresh DiaClient base for each test, with two production poles and the folder parameter,
 * then drives the four ProxyCompta queries (securities, dossiers, client accounts, collectives) by
 * pole code. Each call resolves the pole to its production code and reads the matching environment
 * from the configured folder. Failures return null or an empty array and leave the reason in
 * errmsg and errmsgComplet. A later successful call clears errmsg, so a message has to be read
 * right after the call that set it.
 */
using System.Linq;
using ProxyWdl;
using Tests.Commun;
using Tests.Services;
using Xunit;

namespace Tests.Proxies
{
    /// <summary>
    /// ProxyCompta as the WinDev program calls it: the environment code is a production pole (POLE)
    /// of the DiaClient base, linked to an environment of the accounting production, whose stand-in
    /// is stubs/ProductionCompta/EXPERT01.xml (folder: parameter COMPTA / REPERTOIRE_PRODUCTION).
    /// </summary>
    public class ComptaTests
    {
        /// <summary>Pole 12 linked to EXPERT01, pole 13 to a code the production does not know.</summary>
        private static ProxyCompta Proxy(out string nom)
        {
            // Each call makes a new base, so tests share no rows; the out name lets a test alter
            // that same base afterwards.
            nom = DiaClient.NouvelleBase();
            // Pole 12 maps to a production code whose file exists in the stubs folder, and pole 13
            // to one without a file, which the error test relies on.
            MariaDb.Executer("INSERT INTO POLE (POL_ID, POL_LIBELLE, POL_CODEPRODCOMPTA) VALUES (12, 'Expertise', 'EXPERT01'), (13, 'Social', 'EXPERT99');" +
                "INSERT INTO PARAMETRE (PAR_SECTION, PAR_ENTREE, PAR_VAL) VALUES ('COMPTA', 'REPERTOIRE_PRODUCTION', '" + Bouchons.Fichier("stubs", "ProductionCompta") + "')", nom);
            // The proxy logs in as the collaborator that NouvelleBase created, with its database
            // password.
            return new ProxyCompta(DiaClient.Collab, DiaClient.MotDePasse, MariaDb.Serveur, nom);
        }

        [Fact]
        public void LesSecuritesDeLEnvironnement()
        {
            // The arrays are compared in order, so the order the proxy returns is part of what is
            // checked.
            Assert.Equal(new[] { "ADMIN", "CHEF_MISSION", "COLLABORATEUR" }, Proxy(out _).getSecurite("12"));
        }

        [Fact]
        public void LesDossiersDeTousLesCabinetsDeLEnvironnement()
        {
            // Dossiers of every firm in the environment come back as one flat list of codes, with
            // no firm attached.
            Assert.Equal(new[] { "BOULANGERIE", "GARAGE", "PHARMACIE" }, Proxy(out _).getDossier("12"));
        }

        [Fact]
        public void LesComptesClientsSontLesTiersRattachesAUnCollectifDeLaClasse41()
        {
            ProxyCompta compta = Proxy(out _);
            // Arguments are pole, firm code and dossier code, and the dossier is looked up under
            // that firm.
            ProxyCompta.BRIDATOCompteClient[] comptes = compta.getCompteClients("12", "CAB", "BOULANGERIE");
            // Each account is flattened to code|label|collective, so one comparison checks all
            // three fields and their order; the 416000 entry shows that a collective other than
            // 411000 in class 41 also counts.
            Assert.Equal(new[] { "CHOTEL|Hôtel de la Plage|411000", "CECOLE|Cantine de l'école Jules Ferry|411000", "CRESTO|Restaurant Le Phare|416000" },
                comptes.Select(c => c.code + "|" + c.libelle + "|" + c.codeCollectif));
            // Under another firm the dossier gives its own accounts, so the firm argument is part
            // of the key.
            Assert.Equal(new[] { "CCPAM", "CMUT" }, compta.getCompteClients("12", "ANTENNE", "PHARMACIE").Select(c => c.code));
        }

        [Fact]
        public void LesCollectifsClientsDuDossier()
        {
            // Only the client collective of this dossier is listed, so the array holds one entry.
            ProxyCompta.BRIDATOCompteCollectif[] collectifs = Proxy(out _).getComptesCollectif("12", "CAB", "GARAGE");
            Assert.Equal(new[] { "411000|Clients" }, collectifs.Select(c => c.code + "|" + c.libelle));
        }

        [Fact]
        public void UnCodeNonEntierUnDossierAbsentOuUnCodeDeProductionFauxDonnentLeMessageDuProxy()
        {
            // The out name is kept so the test can later delete the COMPTA parameter from this
            // same base.
            ProxyCompta compta = Proxy(out string nom);
            // These argument checks return null with a fixed message: a non-integer code, an empty
            // environment code and an empty dossier code each have their own text.
            Assert.Null(compta.getDossier("12a"));
            Assert.Equal("Un code environnement doit etre de type entier", compta.errmsg);
            Assert.Null(compta.getSecurite(""));
            Assert.Equal("Un code d'environnement est obligatoire", compta.errmsg);
            Assert.Null(compta.getCompteClients("12", "CAB", ""));
            Assert.Equal("Un code dossier est obligatoire", compta.errmsg);

            // A dossier the production does not hold: no account, and the error logged (Compta) reaches errmsg.
            Assert.Empty(compta.getComptesCollectif("12", "ANTENNE", "GARAGE"));
            // A missing dossier gives an empty array rather than null, and its message ends with
            // CRLF.
            Assert.Equal("Le dossier GARAGE du cabinet ANTENNE n'existe pas dans la production comptable.\r\n", compta.errmsg);
            Assert.Equal(new[] { "ADMIN", "CHEF_MISSION", "COLLABORATEUR" }, compta.getSecurite("12"));
            // The successful call resets errmsg to the empty string.
            Assert.Equal("", compta.errmsg);

            // Pole 13: a production code that names no environment.
            Assert.Null(compta.getCompteClients("13", "CAB", "BOULANGERIE"));
            // For an unknown production code, errmsg holds a generic message for the operation and
            // errmsgComplet holds the detail.
            Assert.Equal("Erreur lors de la récuperation des comptes clients.", compta.errmsg);
            Assert.Equal("Votre code de production compta ne semble pas conforme. Veuilliez vous rendre dans le menu 'Production > Configuration liens SuiteExpert' de Diaclient.", compta.errmsgComplet);
            Assert.Null(compta.getDossier("13"));
            // The wording of errmsgComplet differs by operation, so only its leading text (space
            // included) is checked here, and below only the missing file name.
            Assert.StartsWith(" Votre code de production compta ne semble pas conforme.", compta.errmsgComplet);
            Assert.Null(compta.getSecurite("13"));
            Assert.Contains("EXPERT99.xml", compta.errmsgComplet);

            // A pole id that POLE does not hold is reported in errmsgComplet with its number.
            Assert.Null(compta.getDossier("14"));
            Assert.Equal("Le pôle de production 14 n'existe pas.", compta.errmsgComplet);
            MariaDb.Executer("DELETE FROM PARAMETRE WHERE PAR_SECTION = 'COMPTA'", nom);
            // A new proxy is built after the parameter is deleted, and it reports the missing
            // folder parameter by section and entry.
            ProxyCompta sansProduction = new ProxyCompta(DiaClient.Collab, DiaClient.MotDePasse, MariaDb.Serveur, nom);
            Assert.Null(sansProduction.getComptesCollectif("12", "CAB", "GARAGE"));
            Assert.Equal("Le répertoire de la production comptable n'est pas paramétré (COMPTA / REPERTOIRE_PRODUCTION).", sansProduction.errmsgComplet);

            // With a wrong password no connection is made, and the call returns null with 'aucune
            // connexion' in errmsg.
            ProxyCompta refuse = new ProxyCompta(DiaClient.Collab, "faux", MariaDb.Serveur, nom);
            Assert.Null(refuse.getDossier("12"));
            Assert.Equal("aucune connexion", refuse.errmsg);
        }
    }
}
