/*
 * Each test builds a DiaClient base whose schema holds one default template per type, adds the
 * SMTP server, port and sender parameters, and opens ProxyMail on it. The template tests read the
 * list, save a changed copy, fetch the default and reset to it, and check the row count of
 * MODELE_EMAIL to see what a save adds. The sending tests pick a current dossier with SetAdrId and
 * send a type to the dossier, a web user or a collaborator. They read the stored message back by
 * its envelope recipient to check the merged fields.
 */
using System;
using System.IO;
using System.Linq;
using BRIDATO.DiaClient.Gestion;
using MimeKit;
using ProxyWdl;
using Tests.Commun;
using Tests.Services;
using Xunit;

namespace Tests.Proxies
{
    /// <summary>
    /// ProxyMail as the WinDev program calls it: the web mail templates of MODELE_EMAIL (a default
    /// row per type from the schema, and its changed version) and their sending, merged with the
    /// recipient's data, through the SMTP stand-in (127.0.0.1:2525, set in the base's SMTP parameters).
    /// </summary>
    public class MailTests
    {
        /// <summary>A DiaClient base with the SMTP parameters; returns the proxy on it.</summary>
        private static ProxyMail Proxy(out string nom)
        {
            // The SMTP parameters go into the new base before the proxy is built on it.
            nom = DiaClient.NouvelleBase();
            MariaDb.Executer("INSERT INTO PARAMETRE (PAR_SECTION, PAR_ENTREE, PAR_VAL) VALUES ('SMTP', 'SERVEUR', '127.0.0.1'), ('SMTP', 'PORT', '2525'), ('SMTP', 'EXPEDITEUR', 'isuite@cabinet.test')", nom);
            return new ProxyMail(DiaClient.Collab, DiaClient.MotDePasse, MariaDb.Serveur, nom);
        }

        /// <summary>The mail the stand-in stored for this recipient.</summary>
        private static MimeMessage Recu(string destinataire)
        {
            // The predicate picks the stored text by its X-Envelope-To header, so one recipient
            // selects one mail; the text is encoded as UTF-8 and parsed by MimeKit.
            return MimeMessage.Load(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(Bouchons.Recu("smtp", t => t.Contains("X-Envelope-To: <" + destinataire + ">")))));
        }

        private static BRIDATOModeleEmailModele DuType(int type)
        {
            // Only the type is set, so saves and default lookups resolve the template by type
            // alone.
            return new BRIDATOModeleEmailModele { iType = type };
        }

        [Fact]
        public void LaListeDonneUnModeleParTypeEtUnModeleEnregistreYRemplaceCeluiParDefaut()
        {
            ProxyMail mail = Proxy(out string nom);
            BRIDATOModeleEmailModele[] modeles = mail.recupereModelesEmailWeb();
            // The schema gives three types, each returned as its default row.
            Assert.Equal(new[] { 1, 2, 3 }, modeles.Select(m => m.iType));
            Assert.All(modeles, m => Assert.True(m.bDefaut));
            Assert.Equal("Votre espace client [ADR_CODE] est ouvert", modeles[0].sSujet);

            modeles[0].sSujet = "Bienvenue dans votre espace [ADR_CODE]";
            // Saving a default template adds a changed row instead of altering the default; the
            // list then shows that row in its place, with bDefaut false.
            Assert.True(mail.sauvegardeModeleEmail(modeles[0]));
            BRIDATOModeleEmailModele change = mail.recupereModelesEmailWeb()[0];
            Assert.Equal("Bienvenue dans votre espace [ADR_CODE]", change.sSujet);
            Assert.False(change.bDefaut);
            // Saved again (from the list or from a new object): the same changed row is updated.
            change.sCorps = "<p>[ADR_NOM]</p>";
            Assert.True(mail.sauvegardeModeleEmail(change));
            BRIDATOModeleEmailModele copie = DuType(1);
            copie.sSujet = "Espace [ADR_CODE]";
            Assert.True(mail.sauvegardeModeleEmail(copie));
            // Four rows, the three defaults plus one changed row, show that the second and third
            // saves updated that row instead of adding another.
            Assert.Equal(4L, MariaDb.Lire("SELECT COUNT(*) FROM MODELE_EMAIL", nom));
            Assert.Equal("Espace [ADR_CODE]", mail.recupereModelesEmailWeb()[0].sSujet);
        }

        [Fact]
        public void LeModeleParDefautResteLeMemeEtLaReinitialisationLeRend()
        {
            ProxyMail mail = Proxy(out string nom);
            BRIDATOModeleEmailModele modele = mail.recupereModelesEmailWeb()[1];
            modele.sSujet = "Vos accès";
            Assert.True(mail.sauvegardeModeleEmail(modele));

            // The default is still returned after its type was given a changed version.
            BRIDATOModeleEmailModele defaut = mail.recupereModeleEmailDefaut(DuType(2));
            Assert.Equal("Votre identifiant iSuite", defaut.sSujet);
            Assert.True(defaut.bDefaut);

            BRIDATOModeleEmailModele remis = mail.reinitialiseModeleEmail(DuType(2));
            // The reset returns the default row itself, with the same id; the count falling back
            // to 3 shows the changed row was removed.
            Assert.Equal(defaut.idId, remis.idId);
            Assert.Equal("Votre identifiant iSuite", mail.recupereModelesEmailWeb()[1].sSujet);
            Assert.Equal(3L, MariaDb.Lire("SELECT COUNT(*) FROM MODELE_EMAIL", nom));
        }

        [Fact]
        public void UnModeleSEnvoieFusionneAuDossierALUtilisateurWebEtAuCollaborateur()
        {
            ProxyMail mail = Proxy(out string nom);
            // A random suffix keeps the codes and addresses unique, so the search by recipient
            // finds only this test's mail.
            string id = Guid.NewGuid().ToString("N").Substring(0, 8);
            MariaDb.Executer("INSERT INTO ADRESSE (ADR_ID, ADR_CODE, ADR_NOM, ADR_EMAIL) VALUES (7, 'D" + id + "', 'Dupont & Fils', 'dossier" + id + "@client.test');" +
                "INSERT INTO WEBUSER_ISUITE (WUI_EMAIL) VALUES ('web" + id + "@client.test');" +
                "INSERT INTO COLLAB (COL_CODE, COL_EMAIL) VALUES ('C" + id + "', 'collab" + id + "@cabinet.test')", nom);
            // SetAdrId sets the current dossier that EnvoieMailADossier sends to and merges from.
            mail.SetAdrId(7);

            // errmsgComplet is the assertion text, so a failed send shows its detail.
            Assert.True(mail.EnvoieMailADossier(1), mail.errmsgComplet);
            MimeMessage recu = Recu("dossier" + id + "@client.test");
            // [ADR_CODE] in the subject is replaced by the dossier code.
            Assert.Equal("Votre espace client D" + id + " est ouvert", recu.Subject);
            // The name is HTML-escaped when merged into the body, so & becomes &amp;.
            Assert.Contains("L'espace client de Dupont &amp; Fils est ouvert", recu.HtmlBody);
            // The sender comes from the SMTP EXPEDITEUR parameter.
            Assert.Equal("isuite@cabinet.test", recu.From.Mailboxes.Single().Address);

            Assert.True(mail.EnvoieMailAWebUser(2, "web" + id + "@client.test"), mail.errmsgComplet);
            // For a web user, the address passed in is both the recipient and the login merged
            // into the body.
            Assert.Contains("Votre identifiant de connexion au portail iSuite est web" + id + "@client.test.", Recu("web" + id + "@client.test").HtmlBody);

            Assert.True(mail.EnvoieMailACollab(3, "C" + id), mail.errmsgComplet);
            // For a collaborator, the code is merged into the greeting and the mail goes to its
            // COL_EMAIL.
            Assert.Contains("<p>Bonjour C" + id + ",</p>", Recu("collab" + id + "@cabinet.test").HtmlBody);
        }

        [Fact]
        public void UnDestinataireInconnuUnTypeSansModeleOuUnSmtpNonParametreEstSignale()
        {
            ProxyMail mail = Proxy(out string nom);
            MariaDb.Executer("INSERT INTO ADRESSE (ADR_ID, ADR_CODE, ADR_EMAIL) VALUES (7, 'BOULANGERIE', 'contact@boulangerie.test')", nom);
            // Without SetAdrId the proxy has no current dossier and refuses the send.
            Assert.False(mail.EnvoieMailADossier(1));
            Assert.Equal("Aucune adresse en cours", mail.errmsg);

            mail.SetAdrId(7);
            Assert.False(mail.EnvoieMailAWebUser(2, "personne@client.test"));
            // An unknown recipient is refused, with its name quoted in errmsg.
            Assert.Equal("L'utilisateur web \"personne@client.test\" n'existe pas, il n'est pas possible de lui envoyer un email.", mail.errmsg);
            Assert.False(mail.EnvoieMailACollab(3, "PERSONNE"));
            Assert.Equal("Le collaborateur \"PERSONNE\" n'existe pas, il n'est pas possible de lui envoyer un email.", mail.errmsg);

            Assert.False(mail.EnvoieMailADossier(9));
            // A type with no template gives a generic errmsg and names the type in errmsgComplet;
            // saving or fetching the default of that type fails as well.
            Assert.Equal("Erreur lors de l'envoi de mail", mail.errmsg);
            Assert.Equal("Aucun modèle d'email de type 9", mail.errmsgComplet);
            Assert.False(mail.sauvegardeModeleEmail(DuType(9)));
            Assert.Equal("Enregistrement du modele impossible", mail.errmsg);
            Assert.Null(mail.recupereModeleEmailDefaut(DuType(9)));

            MariaDb.Executer("DELETE FROM PARAMETRE WHERE PAR_SECTION = 'SMTP'", nom);
            // A new proxy is built after the delete, and it reports the missing server by section
            // and entry.
            ProxyMail sansSmtp = new ProxyMail(DiaClient.Collab, DiaClient.MotDePasse, MariaDb.Serveur, nom);
            sansSmtp.SetAdrId(7);
            Assert.False(sansSmtp.EnvoieMailADossier(1));
            Assert.Equal("Aucun serveur SMTP n'est paramétré (SMTP / SERVEUR).", sansSmtp.errmsgComplet);

            ProxyMail refuse = new ProxyMail(DiaClient.Collab, "faux", MariaDb.Serveur, nom);
            // With a wrong password the list call returns null, and errmsg says a connection is
            // required.
            Assert.Null(refuse.recupereModelesEmailWeb());
            Assert.Equal("Une connexion est obligatoire.", refuse.errmsg);
        }
    }
}
