/*
 * Checks the archiving proxy against the archive service: a cabinet account is stored, checked and
 * deleted, and GED documents are queued, archived, and read back with their attestation. Most
 * failures return false, null or "" and leave a short message in errmsg and a detail in
 * errmsgComplet. A proxy must have a current dossier set before it can queue documents.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using BRIDATO.DiaClient.Metier;
using Newtonsoft.Json.Linq;
using ProxyWdl;
using Tests.Commun;
using Xunit;

namespace Tests.Proxies
{
    /// <summary>
    /// ProxyCecurity as the WinDev program calls it, against the archiving stand-in of
    /// scripts/cecurity.sh (account CABINET, password archive-2024).
    /// </summary>
    public class CecurityTests
    {
        /// <summary>
        /// Sets dossier 1 as the current address, which queuing needs, and registers the cabinet
        /// account unless asked not to.
        /// </summary>
        private static ProxyCecurity Proxy(Base b, bool compte = true)
        {
            ProxyCecurity cecurity = new ProxyCecurity(DiaClient.Collab, DiaClient.MotDePasse, MariaDb.Serveur, b.nom);
            cecurity.SetAdrId(1);
            if (compte) Assert.True(cecurity.enregistreCompteCecurity("CABINET", "archive-2024", "CAB"));
            return cecurity;
        }

        /// <summary>
        /// Lowercase hex SHA-256, the form the attestation and DCE_EMPREINTE are compared in.
        /// </summary>
        private static string Sha256(byte[] contenu)
        {
            using (SHA256 sha = SHA256.Create()) return BitConverter.ToString(sha.ComputeHash(contenu)).Replace("-", "").ToLowerInvariant();
        }

        [Fact]
        public void LeCompteDuCabinetSEnregistreCrypteSeVerifieEtSeSupprime()
        {
            using (Base b = new Base())
            {
                ProxyCecurity cecurity = Proxy(b);
                Assert.Equal("CABINET", MariaDb.Lire("SELECT SOC_CECURITY_COMPTE FROM SOCIETE WHERE SOC_CODE = 'CAB'", b.nom));
                // The account name is stored as given, but the password column must not contain
                // the password in clear.
                Assert.DoesNotContain("archive-2024", (string)MariaDb.Lire("SELECT SOC_CECURITY_MDP FROM SOCIETE WHERE SOC_CODE = 'CAB'", b.nom));
                Assert.True(cecurity.isCompteCecurityAccessible("CAB"), cecurity.errmsg);

                Assert.True(cecurity.supprimeCompteCecurity("CAB"));
                // In MariaDB, CONCAT returns NULL if either column is NULL, so "" shows that both
                // columns were emptied, not set to NULL.
                Assert.Equal("", MariaDb.Lire("SELECT CONCAT(SOC_CECURITY_COMPTE, SOC_CECURITY_MDP) FROM SOCIETE WHERE SOC_CODE = 'CAB'", b.nom));
                Assert.False(cecurity.isCompteCecurityAccessible("CAB"));
                // errmsg joins a prefix naming the cabinet with the detail and ends with CRLF.
                Assert.Equal("Le compte Cecurity du cabinet CAB n'est pas accessible. Aucun compte Cecurity n'est enregistré pour le cabinet CAB\r\n", cecurity.errmsg);
            }
        }

        [Fact]
        public void UnMauvaisMotDePasseUnCompteVideOuUnCabinetInconnuSontRefuses()
        {
            using (Base b = new Base())
            {
                ProxyCecurity cecurity = Proxy(b, false);
                // Registering accepts a wrong password. Only the check against the service rejects
                // it, and getDerniereErreur keeps that service message.
                Assert.True(cecurity.enregistreCompteCecurity("CABINET", "faux", "CAB"));
                Assert.False(cecurity.isCompteCecurityAccessible("CAB"));
                Assert.Equal("Le compte Cecurity du cabinet CAB n'est pas accessible. Cecurity : Identifiant ou mot de passe incorrect\r\n", cecurity.errmsg);
                Assert.Equal("Cecurity : Identifiant ou mot de passe incorrect", cecurity.getDerniereErreur());

                // Every check runs: the last one that fails gives the message.
                Assert.False(cecurity.enregistreCompteCecurity("", "", "CAB"));
                // With both fields empty, the password message is the one kept.
                Assert.Equal("un mot de passe est obligatoire", cecurity.errmsg);
                Assert.False(cecurity.enregistreCompteCecurity("CABINET", "archive-2024", "INCONNU"));
                Assert.Equal("aucun cabinet n'a été trouvé avec le code société", cecurity.errmsg);
                // An unknown cabinet fails both deletion and the access check with the same
                // message.
                Assert.False(cecurity.supprimeCompteCecurity("INCONNU"));
                Assert.False(cecurity.isCompteCecurityAccessible("INCONNU"));
                Assert.Equal("aucun cabinet n'a été trouvé avec le code société", cecurity.errmsg);

                // Without a database connection the service is never reached, so its last error
                // stays empty.
                ProxyCecurity refuse = new ProxyCecurity(DiaClient.Collab, "faux", MariaDb.Serveur, b.nom);
                Assert.False(refuse.isCompteCecurityAccessible("CAB"));
                Assert.Equal("aucune connexion", refuse.errmsg);
                Assert.Equal("", refuse.getDerniereErreur());
            }
        }

        [Fact]
        public void DeuxDocumentsSontArchivesEtLUnRevientALIdentiqueAvecSonAttestation()
        {
            using (Base b = new Base())
            {
                ProxyCecurity cecurity = Proxy(b);
                string pdf = b.Pdf("contrat.pdf", 2);
                long contrat = Base.Document(cecurity, pdf);
                string notes = Path.Combine(b.dossier.FullName, "notes.txt");
                File.WriteAllText(notes, "première version");
                // The notes document gets a second version, whose id notes2 differs from notes1.
                long notes1 = Base.Document(cecurity, notes);
                File.WriteAllText(notes, "seconde version");
                long notes2 = new BRIDATOMetierGed(cecurity.cnx).ajouteVersion(notes1, new FileInfo(notes));

                Assert.True(cecurity.ajouteDocumentCecurity(contrat), cecurity.errmsgComplet);
                // The first version is asked: the last one is archived.
                Assert.True(cecurity.ajouteDocumentCecurity(notes1), cecurity.errmsgComplet);
                // The queue is sent in one call, with one result per queued document in queue
                // order.
                BRIDATOMetierCecurity.BRIDATORetourArchiveDoc[] retours = cecurity.archiverDocuments();

                // The result carries the id of the version actually archived, notes2, not the
                // notes1 that was queued.
                Assert.Equal(new[] { contrat, notes2 }, Array.ConvertAll(retours, r => r.daaId));
                Assert.All(retours, r => Assert.True(r.bArchive, r.sMessage));
                Assert.Equal(new[] { "contrat.pdf", "notes.txt" }, Array.ConvertAll(retours, r => r.sNom));
                // Both archived documents now have a row with a non-empty archive id.
                Assert.Equal(2L, MariaDb.Lire("SELECT COUNT(*) FROM DOC_CECURITY WHERE ADR_ID = 1 AND DCE_IDCECURITY <> ''", b.nom));

                // Type 0 downloads the file under its own name, byte for byte the same as the PDF
                // sent.
                string archive = cecurity.recupereDocument(contrat, 0);
                Assert.Equal("contrat.pdf", Path.GetFileName(archive));
                Assert.Equal(File.ReadAllBytes(pdf), File.ReadAllBytes(archive));
                // Reading by the first version's id returns the archived last version.
                Assert.Equal("seconde version", File.ReadAllText(cecurity.recupereDocument(notes1, 0)));

                // Type 1, asked by archive id, gives a JSON attestation. Its fingerprint matches
                // the hash of the current notes file and the one stored in DOC_CECURITY.
                JObject attestation = JObject.Parse(File.ReadAllText(cecurity.recupereDocument(retours[1].sIdCecurity, 1)));
                Assert.Equal(Sha256(File.ReadAllBytes(notes)), (string)attestation["empreinte"]);
                Assert.Equal(Sha256(File.ReadAllBytes(notes)), MariaDb.Lire("SELECT DCE_EMPREINTE FROM DOC_CECURITY WHERE DAA_ID = " + notes2, b.nom));
                Assert.Equal("CABINET", (string)attestation["compte"]);

                // The queue was emptied by the archiving.
                Assert.Null(cecurity.archiverDocuments());
                // This message lands in errmsgComplet.
                Assert.Equal("Aucun document à archiver", cecurity.errmsgComplet);
            }
        }

        [Fact]
        public void SansCompteLArchivageEchoueEtLeDocumentResteEnAttente()
        {
            using (Base b = new Base())
            {
                ProxyCecurity cecurity = Proxy(b, false);
                long contrat = Base.Document(cecurity, b.Pdf("contrat.pdf"));
                Assert.True(cecurity.ajouteDocumentCecurity(contrat));

                // Without an account the archiving returns null, and the document stays queued.
                Assert.Null(cecurity.archiverDocuments());
                Assert.Equal("Erreur lors de l'archivage du document", cecurity.errmsg);
                Assert.Equal("Aucun compte Cecurity n'est enregistré pour le cabinet CAB", cecurity.errmsgComplet);

                Assert.True(cecurity.enregistreCompteCecurity("CABINET", "archive-2024", "CAB"));
                // After the account is registered, the same queued document is archived without
                // being queued again.
                Assert.True(Assert.Single(cecurity.archiverDocuments()).bArchive);
            }
        }

        [Fact]
        public void UnDocumentInconnuSansFichierOuNonArchiveEstSignale()
        {
            using (Base b = new Base())
            {
                ProxyCecurity cecurity = Proxy(b);
                Assert.False(cecurity.ajouteDocumentCecurity(999));
                // The two calls word the unknown-document message with different capitals.
                Assert.Equal("Le daaid ne correspond à aucun document", cecurity.errmsg);
                Assert.Equal("", cecurity.recupereDocument(999L, 0));
                Assert.Equal("le daaid ne correspond à aucun document", cecurity.errmsg);

                // The GED rows exist but no file was ever stored for them, so queuing fails when
                // the file is fetched.
                MariaDb.Executer("INSERT INTO DOCUMENT (DOC_ID, DOC_NOM, DOC_TYPE) VALUES (50, 'perdu', 'pdf'); INSERT INTO DOC_ARBO_ADR (DAA_ID, DOC_ID, ADR_ID) VALUES (50, 50, 1)", b.nom);
                Assert.False(cecurity.ajouteDocumentCecurity(50));
                Assert.Equal("Impossible de récupérer le document dans la ged", cecurity.errmsg);

                long contrat = Base.Document(cecurity, b.Pdf("contrat.pdf"));
                // A stored document that has not been archived cannot be downloaded.
                Assert.Equal("", cecurity.recupereDocument(contrat, 0));
                Assert.Equal("Erreur lors de la visualisation du document", cecurity.errmsg);
                Assert.Equal("Le document " + contrat + " n'a pas été archivé chez Cecurity", cecurity.errmsgComplet);
                // An unknown archive id gives the service's error, and a download type other than
                // 0 or 1 is refused by its number.
                Assert.Equal("", cecurity.recupereDocument("0123456789abcdef", 0));
                Assert.Equal("Cecurity : Archive inconnue", cecurity.errmsgComplet);
                Assert.Equal("", cecurity.recupereDocument("0123456789abcdef", 7));
                Assert.Equal("Type de téléchargement inconnu : 7", cecurity.errmsgComplet);
                // An empty archive id is refused before any call to the service.
                Assert.Equal("", cecurity.recupereDocument("", 0));
                Assert.Equal("aucun identifiant cecurity", cecurity.errmsg);

                // No SetAdrId call was made, so this proxy has no current dossier and cannot queue
                // documents.
                ProxyCecurity sansDossier = new ProxyCecurity(DiaClient.Collab, DiaClient.MotDePasse, MariaDb.Serveur, b.nom);
                Assert.False(sansDossier.ajouteDocumentCecurity(contrat));
                Assert.Equal("Aucune adresse en cours", sansDossier.errmsg);
            }
        }
    }
}
