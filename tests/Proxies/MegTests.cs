/*
 * Each test gets a DiaClient base and a random dossier code, so companies that the remote service
 * keeps across tests do not clash. The Proxy helper seeds dossier 5 with two establishments, adds
 * one establishment of another dossier and, optionally, the firm's account parameters, then builds
 * ProxyMeg. Calls follow an order: SetAdrId picks the dossier, creeModifEntreprise creates or
 * updates the remote company and its sites from ETABLISSEMENT, recupereSites reads them back and
 * supprimeLienMeg unlinks. Refusals return false, an empty string or null, with the remote reason
 * in errmsg or errDernierMessageErreur.
 */
using System;
using System.Linq;
using System.Net;
using ProxyWdl;
using Tests.Commun;
using Xunit;

namespace Tests.Proxies
{
    /// <summary>
    /// ProxyMeg as the WinDev program calls it, over the stand-in of the MEG web API (scripts/meg.sh,
    /// setting BRIDATO.Url.Meg); each test's dossier has a code of its own, the stand-in's companies
    /// living as long as it runs.
    /// </summary>
    public class MegTests
    {
        private readonly string nom = DiaClient.NouvelleBase();
        /// <summary>
        /// Takes ten hex characters of a new Guid and upper-cases them after a fixed prefix; a Guid
        /// starting 3f2a9c01b7 gives MEG3F2A9C01B7.
        /// </summary>
        private readonly string code = "MEG" + Guid.NewGuid().ToString("N").Substring(0, 10).ToUpperInvariant();

        /// <summary>Dossier 5 of this test's code with two establishments; the firm's MEG account with this password.</summary>
        private ProxyMeg Proxy(string motdepasse = "meg-secret", bool compte = true)
        {
            // The row for dossier 6 checks that only dossier 5's establishments become sites.
            MariaDb.Executer("INSERT INTO ADRESSE (ADR_ID, ADR_CODE, ADR_NOM, ADR_EMAIL) VALUES (5, '" + code + "', 'Boulangerie', 'b@dossier.test');" +
                "INSERT INTO ETABLISSEMENT (ADR_ID, ETAB_NOM, ETAB_SIRET) VALUES (5, 'Quai', '12345678900012'), (5, 'Halles', '12345678900020'), (6, 'Autre', '98765432100011')" +
                (compte ? ";INSERT INTO PARAMETRE (PAR_SECTION, PAR_ENTREE, PAR_VAL) VALUES ('MEG', 'IDENTIFIANT', 'cabinet-bridato'), ('MEG', 'MOTDEPASSE', '" + motdepasse + "')" : ""), nom);
            return new ProxyMeg(DiaClient.Collab, DiaClient.MotDePasse, MariaDb.Serveur, nom);
        }

        [Fact]
        public void LEntrepriseDuDossierSeCreeSeModifieAvecSesSitesPuisSeDelie()
        {
            ProxyMeg meg = Proxy();
            // Reachability and the firm's credentials are checked before any dossier is set.
            Assert.True(meg.isWebServiceMegAccessible(), meg.errmsg);
            meg.SetAdrId(5);
            // A company not yet created returns false without a message.
            Assert.False(meg.isEntrepriseExiste());
            Assert.Equal("", meg.errmsg);
            Assert.True(meg.creeModifEntreprise(), meg.errmsg);
            Assert.True(meg.isEntrepriseExiste());
            ProxyMeg.InfoSites[] sites = meg.recupereSites();
            // The sites match the dossier's establishments by SIRET and by name, in the order
            // asserted.
            Assert.Equal(new[] { "12345678900012", "12345678900020" }, sites.Select(s => s.siret));
            Assert.Equal(new[] { "Quai", "Halles" }, sites.Select(s => s.nom));

            // Modified: one establishment closes, one opens; the site that stays keeps its id.
            MariaDb.Executer("DELETE FROM ETABLISSEMENT WHERE ETAB_SIRET = '12345678900012'; INSERT INTO ETABLISSEMENT (ADR_ID, ETAB_NOM, ETAB_SIRET) VALUES (5, 'Gare', '12345678900038')", nom);
            Assert.True(meg.creeModifEntreprise(), meg.errmsg);
            ProxyMeg.InfoSites[] apres = meg.recupereSites();
            Assert.Equal(new[] { "12345678900020", "12345678900038" }, apres.Select(s => s.siret));
            // The site whose SIRET remains keeps its id, and the new SIRET gets an id that none of
            // the earlier sites had.
            Assert.Equal(sites[1].id, apres[0].id);
            Assert.DoesNotContain(apres[1].id, sites.Select(s => s.id));

            // Unlinking succeeds once; a second call fails with the remote reason ending in CRLF,
            // and reading the sites then returns null.
            Assert.True(meg.supprimeLienMeg());
            Assert.False(meg.isEntrepriseExiste());
            Assert.Equal("", meg.errmsg);
            Assert.False(meg.supprimeLienMeg());
            Assert.Equal("Suppression du lien MEG de " + code + " : aucune entreprise liée au cabinet sous la référence " + code + "\r\n", meg.errmsg);
            Assert.Null(meg.recupereSites());
            // recupereSites reports through errDernierMessageErreur, without the trailing CRLF
            // that the errmsg texts carry.
            Assert.Equal("Sites MEG : aucune entreprise liée au cabinet sous la référence " + code, meg.errDernierMessageErreur);
        }

        [Fact]
        public void LUrlSsoConnecteLAdresseEtLesRefusDeMegVontDansErrmsg()
        {
            ProxyMeg meg = Proxy();
            // getUrlSso returns a URL on the local test server, and fetching it shows the address
            // was passed on.
            string url = meg.getUrlSso("collab@cabinet.test");
            Assert.StartsWith("http://127.0.0.1:8095/sso/", url);
            using (WebClient client = new WebClient { Encoding = System.Text.Encoding.UTF8 })
                Assert.Contains("collab@cabinet.test", client.DownloadString(url));
            // An invalid address gives an empty URL and a message quoting that address.
            Assert.Equal("", meg.getUrlSso("collab"));
            Assert.Equal("Connexion unique à MEG : adresse mail invalide : collab\r\n", meg.errmsg);

            // A company without a name is refused by MEG; the link stays absent.
            MariaDb.Executer("UPDATE ADRESSE SET ADR_NOM = '' WHERE ADR_ID = 5", nom);
            meg.SetAdrId(5);
            Assert.False(meg.creeModifEntreprise());
            // The remote refusal is prefixed with the dossier code in errmsg, and no company is
            // created.
            Assert.Equal("Enregistrement de l'entreprise " + code + " sur MEG : le nom de l'entreprise est obligatoire\r\n", meg.errmsg);
            Assert.False(meg.isEntrepriseExiste());

            // The collaborator's e-mail is required for the SSO, and a current dossier for the company.
            MariaDb.Executer("UPDATE COLLAB SET COL_EMAIL = ''", nom);
            ProxyMeg sansEmail = new ProxyMeg(DiaClient.Collab, DiaClient.MotDePasse, MariaDb.Serveur, nom);
            // The SSO is refused when the collaborator has no e-mail, even though the address
            // given is valid.
            Assert.Equal("", sansEmail.getUrlSso("collab@cabinet.test"));
            Assert.Equal("l'adresse mail du collaborateur  est obligatoire.", sansEmail.errmsg);
            Assert.False(sansEmail.creeModifEntreprise());
            // This proxy was never given a dossier through SetAdrId, so the company call fails.
            Assert.Equal("aucune adresse en cours", sansEmail.errmsg);
        }

        [Fact]
        public void SansCompteDuCabinetOuAvecUnMauvaisMegNEstPasAccessible()
        {
            ProxyMeg nonConfigure = Proxy(compte: false);
            // Without the account parameters, both the reachability check and the company check
            // fail with configuration messages.
            Assert.False(nonConfigure.isWebServiceMegAccessible());
            Assert.StartsWith("Les webservice de meg ne sont pas accessible", nonConfigure.errmsg);
            nonConfigure.SetAdrId(5);
            Assert.False(nonConfigure.isEntrepriseExiste());
            Assert.StartsWith("MEG n'est pas configuré", nonConfigure.errmsg);

            // Parameters with a wrong password are added to the same base and read by a new proxy.
            MariaDb.Executer("INSERT INTO PARAMETRE (PAR_SECTION, PAR_ENTREE, PAR_VAL) VALUES ('MEG', 'IDENTIFIANT', 'cabinet-bridato'), ('MEG', 'MOTDEPASSE', 'faux')", nom);
            ProxyMeg refuse = new ProxyMeg(DiaClient.Collab, DiaClient.MotDePasse, MariaDb.Serveur, nom);
            Assert.False(refuse.isWebServiceMegAccessible());
            Assert.Equal("Authentification MEG refusée : identifiant ou mot de passe du cabinet incorrect\r\n", refuse.errmsg);
            refuse.SetAdrId(5);
            Assert.False(refuse.creeModifEntreprise());
            // The company call puts its own first line before the authentication refusal.
            Assert.StartsWith("MEG n'a pas accepté le compte du cabinet.\r\nAuthentification MEG refusée", refuse.errmsg);
        }
    }
}
