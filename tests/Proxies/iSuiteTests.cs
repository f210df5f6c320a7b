/*
 * Exercises ProxyiSuite against a fresh DiaClient database and the local iSuite portal. Base
 * creates the database with its parameters, collaborators, dossiers and web user, and registers
 * the matching clear-password accounts on the portal through Compte. Executer seeds rows directly,
 * and MariaDb.Lire reads them back. Each test builds a proxy with Proxy, asks for a session link,
 * publication link, tile count or correspondent roles, then checks the value returned, errmsg and
 * errmsgComplet. VerifierSession and Variables take the UUID out of a link to reach its rows in
 * WEB_IDENTITY and WEB_SESSION_VAR.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Text;
using BRIDATO.Util;
using MySqlConnector;
using ProxyWdl;
using Tests.Commun;
using Xunit;

namespace Tests.Proxies
{
    /// <summary>
    /// ProxyiSuite as the WinDev program calls it, against the iSuite portal stand-in
    /// (scripts/isuite.sh, 127.0.0.1:8097). The stored passwords are made with the code's own crypt
    /// functions; the portal opens a session only for the clear password of its own account.
    /// </summary>
    public class iSuiteTests
    {
        private static readonly string Portail = ConfigurationManager.AppSettings["BRIDATO.Url.iSuite"];

        /// <summary>Runs SQL as root with the values as parameters @p0, @p1...</summary>
        private static void Executer(string nom, string sql, params object[] valeurs)
        {
            // Each call opens its own root connection to the named database. Several tests pass
            // statements separated by semicolons in one call.
            using (MySqlConnection c = new MySqlConnection("server=127.0.0.1;port=" + MariaDb.Port + ";user=root;password=" + MariaDb.MotDePasse + ";database=" + nom))
            {
                c.Open();
                using (MySqlCommand cmd = new MySqlCommand(sql, c))
                {
                    // valeurs[0] is bound to @p0, valeurs[1] to @p1, and so on. A parameter can
                    // appear more than once in the SQL, as @p0 does for three collaborators.
                    for (int i = 0; i < valeurs.Length; i++) cmd.Parameters.AddWithValue("@p" + i, valeurs[i]);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>Sets the portal's account of a login of the cabinet CABTEST.</summary>
        private static void Compte(string login, string motDePasse)
        {
            using (WebClient client = new WebClient { Encoding = Encoding.UTF8 })
                client.UploadString(Portail + "BRIDATOPublic.svc/Session/compte?cnx=CABTEST", "{\"login\": \"" + login + "\", \"motDePasse\": \"" + motDePasse + "\"}");
        }

        /// <summary>
        /// A DiaClient base of the cabinet CABTEST with the portal's address (unless url is ""),
        /// collaborators in each web sign-in mode, the dossier 7 BOULANGERIE and a web user.
        /// </summary>
        private static string Base(string url = null)
        {
            string nom = DiaClient.NouvelleBase();
            // A null url stores Portail + "?cnx=CABTEST", while "" stores an empty address for the
            // test without a URL.
            Executer(nom, "INSERT INTO PARAMETRE (PAR_SECTION, PAR_ENTREE, PAR_VAL) VALUES ('GENERAL', 'CNX', 'CABTEST'), ('URL', 'ISUITEEXPERT', @p0)", url ?? Portail + "?cnx=CABTEST");
            // The COL_I_MODECNXWEB codes as the tests use them: 0 signs in with COL_MOTPASSE, 3
            // with COL_PASSWEB, 1 is refused, 2 gets the no-direct-connection message, and 4
            // leaves the password empty.
            Executer(nom, "INSERT INTO COLLAB (COL_CODE, COL_I_MODECNXWEB, COL_MOTPASSE, COL_PASSWEB) VALUES ('JDUPONT', 0, @p0, ''), ('WEBSEUL', 3, '', @p1)," +
                " ('ADMIN', 0, @p2, ''), ('BLOQUE', 1, @p0, ''), ('NOUVEAU', 2, @p0, ''), ('AUTRE', 4, @p0, @p1)",
                BRIDATOCryptographie.BRIDATOCrypte("mdp-appli"), BRIDATOCryptographie.BRIDATOCrypte("mdp-web"), BRIDATOCryptographie.BRIDATOCrypte("mdp-admin", true));
            // Dossier 7's web password uses AZCrypte55, and GARAGE gets none.
            Executer(nom, "INSERT INTO ADRESSE (ADR_ID, ADR_CODE, ADR_NOM, ADR_MDPWEB) VALUES (7, 'BOULANGERIE', 'Boulangerie du Port', @p0), (8, 'GARAGE', 'Garage Central', '')",
                BRIDATOCryptographie.AZCrypte55("pain55"));
            Executer(nom, "INSERT INTO WEBUSER_ISUITE (WUI_ID, WUI_EMAIL, WUI_PASSWORD) VALUES (3, 'marie@client.test', @p0)", BRIDATOCryptographie.BRIDATOCrypte("mdp-marie"));
            // The same people on the portal, with their clear passwords (the dossier's in capitals).
            foreach (string[] compte in new[] { new[] { "JDUPONT", "mdp-appli" }, new[] { "WEBSEUL", "mdp-web" }, new[] { "ADMIN", "mdp-admin" },
                new[] { "AUTRE", "mdp-appli" }, new[] { "BOULANGERIE", "PAIN55" }, new[] { "marie@client.test", "mdp-marie" } })
                Compte(compte[0], compte[1]);
            return nom;
        }

        private static ProxyiSuite Proxy(string nom)
        {
            // A proxy logged in as DiaClient's collaborator. The tests build one with a wrong
            // password to get an unconnected proxy.
            return new ProxyiSuite(DiaClient.Collab, DiaClient.MotDePasse, MariaDb.Serveur, nom);
        }

        /// <summary>Opens the sign-in link on the portal: its JSON answer, or the HTTP status on a refusal.</summary>
        private static string Ouvrir(string lien)
        {
            try
            {
                using (WebClient client = new WebClient { Encoding = Encoding.UTF8 })
                    return client.DownloadString(lien);
            }
            catch (WebException e) when (e.Response is HttpWebResponse r)
            {
                // Only failures that carry an HTTP response become a status string; a refused
                // connection still throws.
                return ((int)r.StatusCode).ToString();
            }
        }

        /// <summary>Checks the link, that it opens the login's session on the portal, and the session row.</summary>
        private static void VerifierSession(string nom, string lien, string login)
        {
            Assert.StartsWith(Portail + "?cnx=CABTEST&UUID=", lien);
            // The UUID is everything after "&UUID=" (6 characters), so a link ending in
            // "&UUID=abc" gives "abc".
            string uuid = lien.Substring(lien.IndexOf("&UUID=") + 6);
            Assert.Equal("{\"login\": \"" + login + "\", \"cnx\": \"CABTEST\"}", Ouvrir(lien));
            // The row must match the UUID, carry the login and not yet be expired.
            Assert.Equal(login, MariaDb.Lire("SELECT WID_LOGIN FROM WEB_IDENTITY WHERE WID_UUID = '" + uuid + "' AND WID_EXPIRE > NOW()", nom));
        }

        private static object Variables(string nom, string lien, string colonne)
        {
            string uuid = lien.Substring(lien.IndexOf("&UUID=") + 6);
            // colonne is the WEB_SESSION_VAR column that records the owner (COL_CODE, ADR_ID or
            // WUI_ID). A session with ECRAN=GED for JDUPONT gives "ECRAN=GED/JDUPONT", entries are
            // sorted by name, and a session without variables gives NULL.
            return MariaDb.Lire("SELECT GROUP_CONCAT(CONCAT(V.WSV_NOM, '=', V.WSV_VALEUR, '/', V." + colonne + ") ORDER BY V.WSV_NOM) FROM WEB_SESSION_VAR V" +
                " JOIN WEB_IDENTITY I ON I.WID_ID = V.WID_ID WHERE I.WID_UUID = '" + uuid + "'", nom);
        }

        [Fact]
        public void LEpurationSupprimeLesSessionsExpireesEtLeursVariablesSeulement()
        {
            string nom = Base();
            // Session 1 expired a minute ago and session 2 ends in an hour, each with one
            // variable.
            Executer(nom, "INSERT INTO WEB_IDENTITY (WID_ID, WID_UUID, WID_LOGIN, WID_EXPIRE) VALUES (1, 'expiree', 'JDUPONT', NOW() - INTERVAL 1 MINUTE), (2, 'valide', 'JDUPONT', NOW() + INTERVAL 1 HOUR);" +
                " INSERT INTO WEB_SESSION_VAR (WID_ID, WSV_NOM, WSV_VALEUR) VALUES (1, 'ECRAN', 'GED'), (2, 'ECRAN', 'PAIE')");
            ProxyiSuite proxy = Proxy(nom);
            Assert.True(proxy.EpureConnexions());
            // Only the expired session and its GED variable are gone.
            Assert.Equal("valide", MariaDb.Lire("SELECT GROUP_CONCAT(WID_UUID) FROM WEB_IDENTITY", nom));
            Assert.Equal("PAIE", MariaDb.Lire("SELECT GROUP_CONCAT(WSV_VALEUR) FROM WEB_SESSION_VAR", nom));

            // A wrong password leaves the proxy unconnected: the constructor sets the message, and
            // the purge fails with its own message.
            ProxyiSuite refuse = new ProxyiSuite(DiaClient.Collab, "faux", MariaDb.Serveur, nom);
            Assert.Equal("Erreur de connexion", refuse.errmsg);
            Assert.False(refuse.EpureConnexions());
            Assert.Equal("Erreur lors de l'épuration des connexions iSuite", refuse.errmsg);
        }

        [Fact]
        public void UneSessionDeCollaborateurOuvreLePortailAvecSesVariablesSurLeDossierChoisi()
        {
            string nom = Base();
            ProxyiSuite proxy = Proxy(nom);
            // The variable is added before the session, and the session takes it, tagged with the
            // collaborator's code.
            Assert.True(proxy.ajouteVariableSession("ECRAN", "GED"));
            // Selects dossier 7, as the idId check below confirms.
            Assert.True(proxy.changeAdrSessionCollab("BOULANGERIE"));
            string lien = proxy.genereSessionWebCollab("JDUPONT");
            VerifierSession(nom, lien, "JDUPONT");
            Assert.Equal("ECRAN=GED/JDUPONT", Variables(nom, lien, "COL_CODE"));
            Assert.Equal(7, proxy.cnx.adresseEnCours.idId);

            // An unknown code keeps the dossier chosen before, with no message.
            Assert.False(proxy.changeAdrSessionCollab("INCONNU"));
            Assert.Equal("", proxy.errmsg);
            // Neither SetAdrId(8) nor the next collaborator session replaces the dossier held in
            // cnx.adresseEnCours.
            proxy.SetAdrId(8);
            proxy.genereSessionWebCollab("JDUPONT");
            Assert.Equal(7, proxy.cnx.adresseEnCours.idId);
        }

        [Fact]
        public void LeModeDeConnexionWebDuCollaborateurChoisitSonMotDePasseOuLeRefuse()
        {
            string nom = Base();
            ProxyiSuite proxy = Proxy(nom);
            // Mode 3 sends the web password COL_PASSWEB.
            VerifierSession(nom, proxy.genereSessionWebCollab("WEBSEUL"), "WEBSEUL");
            // ADMIN (any case) has its password decrypted with the administrator's flag.
            VerifierSession(nom, proxy.genereSessionWebCollab("admin"), "ADMIN");

            // Refused modes return "" instead of a link, with a message for the mode.
            Assert.Equal("", proxy.genereSessionWebCollab("BLOQUE"));
            Assert.Equal("Vous n'êtes pas autorisé à vous connecter à iSuiteExpert. Veuillez contacter votre administrateur.", proxy.errmsg);
            Assert.Equal("", proxy.genereSessionWebCollab("NOUVEAU"));
            Assert.StartsWith("La connexion directe à iSuiteExpert n'est pas possible.", proxy.errmsg);
            // Another mode leaves the password empty: decrypted, it is the crypto's error mark, which
            // the portal refuses.
            Assert.Equal("", proxy.genereSessionWebCollab("AUTRE"));
            Assert.Equal("Aucun uuid n'a été généré pour cette connexion", proxy.errmsg);
            // Only the WEBSEUL and ADMIN sessions wrote a row; the three refused ones wrote none.
            Assert.Equal(2L, MariaDb.Lire("SELECT COUNT(*) FROM WEB_IDENTITY", nom));
        }

        [Fact]
        public void UneSessionDeDossierEnvoieSonMotDePasseWebEtPrendLesVariablesAjouteesAvantElle()
        {
            string nom = Base();
            ProxyiSuite proxy = Proxy(nom);
            Assert.True(proxy.ajouteVariableSession("ECRAN", "GED"));
            Assert.True(proxy.ajouteVariableSession("ANNEE", "2025"));
            // A dossier session is identified by ADR_ID 7.
            string lien = proxy.genereSessionWebDossier("BOULANGERIE");
            // The dossier's cipher gives the password in capitals.
            VerifierSession(nom, lien, "BOULANGERIE");
            // Both variables are present, ANNEE sorted before ECRAN, each tagged with ADR_ID 7.
            Assert.Equal("ANNEE=2025/7,ECRAN=GED/7", Variables(nom, lien, "ADR_ID"));

            // They go with that session only: the next one, of a web user, gets none; a variable
            // added twice before a session keeps its last value.
            Assert.Equal(DBNull.Value, Variables(nom, proxy.genereSessionWebUser("marie@client.test"), "WUI_ID"));
            Assert.True(proxy.ajouteVariableSession("ECRAN", "PAIE"));
            // The second value DSN replaces PAIE, and it is tagged with web user 3.
            Assert.True(proxy.ajouteVariableSession("ECRAN", "DSN"));
            Assert.Equal("ECRAN=DSN/3", Variables(nom, proxy.genereSessionWebUser("marie@client.test"), "WUI_ID"));

            // An empty name or value is rejected with false before any session.
            Assert.False(proxy.ajouteVariableSession("", "x"));
            Assert.Equal("la variable est obligatoire.", proxy.errmsg);
            Assert.False(proxy.ajouteVariableSession("VIDE", ""));
            Assert.Equal("la valeur est obligatoire.", proxy.errmsg);
        }

        [Fact]
        public void UneSessionDUtilisateurWebOuvreLePortailSousSonEmail()
        {
            string nom = Base();
            ProxyiSuite proxy = Proxy(nom);
            VerifierSession(nom, proxy.genereSessionWebUser("marie@client.test"), "marie@client.test");
        }

        [Fact]
        public void LesSessionsSansAdresseDuPortailOuSansFicheSontRefuseesAvecLeurMessage()
        {
            string nom = Base();
            ProxyiSuite proxy = Proxy(nom);
            // Each lookup failure returns "" and names the missing code or email.
            Assert.Equal("", proxy.genereSessionWebCollab(""));
            Assert.Equal("Un code collaborateur est obligatoire", proxy.errmsg);
            Assert.Equal("", proxy.genereSessionWebDossier("INCONNU"));
            Assert.Equal("Aucun dossier ne correspond à au code INCONNU", proxy.errmsg);
            Assert.Equal("", proxy.genereSessionWebUser("personne@client.test"));
            Assert.Equal("Aucun webuser ne correspond à l'email personne@client.test", proxy.errmsg);
            // "@x" is no email: it is looked up as a collaborator, then as a dossier.
            Assert.Equal("", proxy.genereSessionWebUser("@x"));
            Assert.Equal("Aucun dossier ne correspond à au code @x", proxy.errmsg);

            // The empty address stored by Base("").
            ProxyiSuite sansUrl = Proxy(Base(""));
            Assert.Equal("", sansUrl.genereSessionWebDossier("BOULANGERIE"));
            Assert.StartsWith("Aucune url isuite n'est définit dans les parametres.", sansUrl.errmsg);

            // A portal that does not answer: the proxy's message, the cause in errmsgComplet.
            ProxyiSuite ferme = Proxy(Base("http://127.0.0.1:9/isuite/?cnx=CABTEST"));
            Assert.Equal("", ferme.genereSessionWebCollab("JDUPONT"));
            Assert.Equal("Erreur lors de la récuperation de la session web pour le collaborateur JDUPONT", ferme.errmsg);
            Assert.NotEqual("", ferme.errmsgComplet);
        }

        [Fact]
        public void LeLienDePublicationPrendLeCheminDuPortailEtLaConnexionDuCabinet()
        {
            // The address is stored without its trailing slash, yet the link still has the slash
            // before BRIDATOPublic.svc.
            string nom = Base(Portail.TrimEnd('/') + "?cnx=CABTEST");
            Assert.Equal(Portail + "BRIDATOPublic.svc/Ged/download?cnx=CABTEST&identifiant=DOC42", Proxy(nom).getLienPublication("DOC42"));
            const string configurer = "Veuillez configurer le paramètre web (URL, ISUITEEXPERT), s'il vous plaît.";
            // An empty identifier or an address that is not a URL gives the configuration message
            // instead of a link.
            Assert.Equal(configurer, Proxy(nom).getLienPublication(""));
            Assert.Equal(configurer, Proxy(Base("pas une url")).getLienPublication("DOC42"));
            // Without a connection there are no web settings: the same message, no exception.
            Assert.Equal(configurer, new ProxyiSuite(DiaClient.Collab, "faux", MariaDb.Serveur, nom).getLienPublication("DOC42"));
        }

        [Fact]
        public void LeNombreDeTuilesDemandeLaLicenceDeLaSocieteDuDossierSinonDuCabinetQuiRefuseUneCleFausseOuAbsente()
        {
            string nom = Base();
            // Company CAB is created and dossier 7 is attached to it. No LICENCE rows exist yet,
            // so the first call reports "Licence incorrecte".
            Executer(nom, "INSERT INTO SOCIETE (SOC_CODE) VALUES ('CAB'); UPDATE ADRESSE SET SOC_CODE = 'CAB' WHERE ADR_ID = 7");
            ProxyiSuite proxy = Proxy(nom);
            Assert.Equal(0, proxy.recupNombreTuileDossier("BOULANGERIE"));
            Assert.Equal("Erreur lors de la récupération du nombre de tuiles", proxy.errmsg);
            Assert.Equal("Licence incorrecte", proxy.errmsgComplet);

            // A well-formed but wrong key of the cabinet, and a malformed one of the company CAB: the
            // dossier of CAB gets the analysis of its company's key, the other dossier the cabinet's.
            Executer(nom, "INSERT INTO PARAMETRE (PAR_SECTION, PAR_ENTREE, PAR_VAL, SOC_CODE) VALUES ('LICENCE', 'NOM', 'CABINET TEST', ''), ('LICENCE', 'VILLE', 'NANTES', '')," +
                " ('LICENCE', 'CLE', '0123456789ABCDEF0123456789', ''), ('LICENCE', 'CLE', '0123ABC', 'CAB')");
            // A new proxy is built after the LICENCE rows are inserted.
            proxy = Proxy(nom);
            Assert.Equal(0, proxy.recupNombreTuileDossier("BOULANGERIE"));
            // The expected text comes from BRIDATOLicence analysing CAB's malformed key, so the
            // test does not depend on its wording. It must differ from "Licence incorrecte" to
            // show that the company key was used rather than the cabinet's.
            string malformee = Assert.ThrowsAny<Exception>(() => new BRIDATOLicence().analyseLicence("CABINET TEST", "NANTES", "0123ABC", false)).Message;
            Assert.NotEqual("Licence incorrecte", malformee);
            Assert.Equal(malformee, proxy.errmsgComplet);
            proxy = Proxy(nom);
            // GARAGE has no company, so the cabinet's well-formed but wrong key is analysed.
            Assert.Equal(0, proxy.recupNombreTuileDossier("GARAGE"));
            Assert.Equal("Licence incorrecte", proxy.errmsgComplet);

            Assert.Equal(0, proxy.recupNombreTuileDossier("INCONNU"));
            Assert.Equal("le code adresse ne correspond à aucun dossier", proxy.errmsg);
            // Without a connection the count is 0 and errmsg is "aucune connexion".
            proxy = new ProxyiSuite(DiaClient.Collab, "faux", MariaDb.Serveur, nom);
            Assert.Equal(0, proxy.recupNombreTuileDossier("BOULANGERIE"));
            Assert.Equal("aucune connexion", proxy.errmsg);
        }

        /// <summary>
        /// Correspondents of dossier 7: Marie (web user 3: administrator of 7, user of 8), Paul (web
        /// user 4: user of 7), Jeanne (no web user), Luc (no email); Zoé is of dossier 8.
        /// </summary>
        private static string BaseCorrespondants()
        {
            string nom = Base();
            // WUA_I_ROLES works as flags: 1 is administrator and 2 is user, so 3 is both. Web user
            // 3 is administrator of 7 and user of 8, and web user 4 is user of 7.
            Executer(nom, "INSERT INTO TITRE VALUES ('MME', 'Mme'), ('M', 'M.'); INSERT INTO CRITCOR VALUES ('GERANT');" +
                " INSERT INTO WEBUSER_ISUITE (WUI_ID, WUI_EMAIL) VALUES (4, 'paul@client.test');" +
                " INSERT INTO WEBUSER_ADRESSE (WUI_ID, ADR_ID, WUA_I_ROLES) VALUES (3, 7, 1), (3, 8, 2), (4, 7, 2);" +
                " INSERT INTO CORRESP (COR_ID, ADR_ID, COR_NOM, COR_PRENOM, COR_EMAIL, COR_TEL1, COR_GSM, TIT_CODE, CRC_CODE) VALUES" +
                " (1, 7, 'MARTIN', 'Marie', 'marie@client.test', '0240000001', '0600000001', 'MME', 'GERANT')," +
                " (2, 7, 'PETIT', 'Paul', 'paul@client.test', '', '', 'M', ''), (3, 7, 'ROUX', 'Jeanne', 'jeanne@client.test', '', '', 'MME', '')," +
                " (4, 7, 'BLANC', 'Luc', '', '', '', '', ''), (5, 8, 'NOIR', 'Zoé', 'zoe@client.test', '', '', '', '')");
            return nom;
        }

        [Fact]
        public void LesCorrespondantsDuDossierSontListesAvecLeursRolesEtLeursDossiers()
        {
            ProxyiSuite proxy = Proxy(BaseCorrespondants());
            ProxyiSuite.BRIDATOCorresp[] correspondants = proxy.recupCorrespondantsAvecRoles("BOULANGERIE");
            // The list follows COR_ID and excludes dossier 8's correspondent. -1 marks
            // correspondents with no web user role on the dossier, whether they lack a web user or
            // an email.
            Assert.Equal(new[] { "MARTIN Marie:1", "PETIT Paul:2", "ROUX Jeanne:-1", "BLANC Luc:-1" }, correspondants.Select(c => c.nomPrenom + ":" + c.roles));
            ProxyiSuite.BRIDATOCorresp marie = correspondants[0];
            // id comes back as a long, and titre is the label of TIT_CODE ("Mme" for MME), not the
            // code.
            Assert.Equal(new object[] { 1L, "marie@client.test", "Mme", "GERANT", "0240000001", "0600000001" }, new object[] { marie.id, marie.email, marie.titre, marie.critcode, marie.tel, marie.gsm });
            // A correspondent without TIT_CODE gets an empty title.
            Assert.Equal("", correspondants[3].titre);
            Assert.Equal(new[] { "MARTIN Marie" }, proxy.recupAdministrateurDossier("BOULANGERIE").Select(c => c.nomPrenom));

            // Correspondent 1 reaches dossiers 7 and 8 through web user 3. The order is sorted
            // here because the proxy's order is not asserted.
            Assert.Equal(new[] { "BOULANGERIE:1", "GARAGE:2" }, proxy.recupDossiersRolesCorrespondant(1).Select(d => d.code + ":" + d.roles).OrderBy(x => x));
            // A correspondent with no web user still lists its own dossier, with -1.
            Assert.Equal(new[] { "BOULANGERIE:-1" }, proxy.recupDossiersRolesCorrespondant(3).Select(d => d.code + ":" + d.roles));
            // An unknown correspondent gives an empty array.
            Assert.Empty(proxy.recupDossiersRolesCorrespondant(99));

            Assert.Empty(proxy.recupCorrespondantsAvecRoles("INCONNU"));
            Assert.Equal("le code adresse ne correspond à aucun dossier", proxy.errmsg);
        }

        [Fact]
        public void UnAdministrateurDuDossierSAjoutePuisSeRetire()
        {
            string nom = BaseCorrespondants();
            ProxyiSuite proxy = Proxy(nom);
            // Jeanne has no web user: one is made from her email, without a password.
            Assert.True(proxy.ajouteAdministrateurDossier(3, "BOULANGERIE"), proxy.errmsgComplet);
            // Adding the administrator also makes dossier 7 the proxy's current dossier.
            Assert.Equal(7, proxy.cnx.adresseEnCours.idId);
            Assert.Equal(new[] { "MARTIN Marie", "ROUX Jeanne" }, proxy.recupAdministrateurDossier("BOULANGERIE").Select(c => c.nomPrenom));
            Assert.Equal(1L, MariaDb.Lire("SELECT COUNT(*) FROM WEBUSER_ISUITE WHERE WUI_EMAIL = 'jeanne@client.test' AND WUI_PASSWORD = ''", nom));

            Assert.True(proxy.supprimeAdministrateurDossier(3, "BOULANGERIE"));
            Assert.Equal(new[] { "MARTIN Marie" }, proxy.recupAdministrateurDossier("BOULANGERIE").Select(c => c.nomPrenom));
            // Index 2 is correspondent 3 by COR_ID order, back to -1 once the role is removed.
            Assert.Equal(-1, proxy.recupCorrespondantsAvecRoles("BOULANGERIE")[2].roles);
            // Removing again: nothing to remove, still true.
            Assert.True(proxy.supprimeAdministrateurDossier(3, "BOULANGERIE"));
        }

        [Fact]
        public void LesRolesDejaDonnesEtLesCorrespondantsSansEmailBloquentLAjout()
        {
            string nom = BaseCorrespondants();
            ProxyiSuite proxy = Proxy(nom);
            // Each refusal returns false. Existing roles give a specific errmsg, while a missing
            // email or an unknown id gives the generic errmsg with the cause in errmsgComplet.
            Assert.False(proxy.ajouteAdministrateurDossier(1, "BOULANGERIE"));
            Assert.Equal("Affectation impossible : Ce correspondant est déjà défini comme « administrateur » sur ce dossier.", proxy.errmsg);
            Assert.False(proxy.ajouteAdministrateurDossier(2, "BOULANGERIE"));
            Assert.StartsWith("Affectation impossible : Ce correspondant est déjà défini comme « utilisateur » dans i-Admin.", proxy.errmsg);
            Assert.False(proxy.ajouteAdministrateurDossier(4, "BOULANGERIE"));
            Assert.Equal("Erreur lors de la modification des permissions administrateurs", proxy.errmsg);
            Assert.Equal("Le correspondant 4 n'a pas d'email : il ne peut pas être utilisateur web.", proxy.errmsgComplet);
            Assert.False(proxy.ajouteAdministrateurDossier(99, "BOULANGERIE"));
            Assert.Equal("Aucun correspondant n'a l'identifiant 99", proxy.errmsgComplet);
            Assert.False(proxy.supprimeAdministrateurDossier(1, "INCONNU"));
            Assert.Equal("le code adresse ne correspond à aucun dossier", proxy.errmsg);

            // Marie, already a web user, becomes administrator of a third dossier with the same web user.
            Executer(nom, "INSERT INTO ADRESSE (ADR_ID, ADR_CODE) VALUES (9, 'FERME')");
            Assert.True(proxy.ajouteAdministrateurDossier(1, "FERME"));
            Assert.Equal(new[] { "BOULANGERIE:1", "FERME:1", "GARAGE:2" }, proxy.recupDossiersRolesCorrespondant(1).Select(d => d.code + ":" + d.roles).OrderBy(x => x));
            // Web user 3 is reused for the new dossier, not duplicated.
            Assert.Equal(1L, MariaDb.Lire("SELECT COUNT(*) FROM WEBUSER_ISUITE WHERE WUI_EMAIL = 'marie@client.test'", nom));

            // Removing the administrator role keeps the other roles of the access.
            Executer(nom, "UPDATE WEBUSER_ADRESSE SET WUA_I_ROLES = 3 WHERE WUI_ID = 3 AND ADR_ID = 7");
            // With roles 3 (administrator 1 plus user 2), the removal clears flag 1 and leaves 2.
            // The value is read as an int, unlike the long that COUNT gives.
            Assert.True(proxy.supprimeAdministrateurDossier(1, "BOULANGERIE"));
            Assert.Equal(2, MariaDb.Lire("SELECT WUA_I_ROLES FROM WEBUSER_ADRESSE WHERE WUI_ID = 3 AND ADR_ID = 7", nom));
        }
    }
}
