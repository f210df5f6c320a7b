using System;
using System.IO;
using BRIDATO.DiaClient.Metier;
using BRIDATO.Util;
using PdfSharp.Pdf;
using ProxyWdl;
using Tests.Commun;

namespace Tests.Proxies
{
    /// <summary>
    /// A new DiaClient base (Tests.Proxies.DiaClient) with the dossier 1 of the cabinet CAB, the GED's
    /// files in a temporary folder and the editor of the signing stand-in (scripts/signexpert.sh) in
    /// the parameters; the PDFs and GED documents of the tests.
    /// </summary>
    internal sealed class Base : IDisposable
    {
        public readonly string nom = DiaClient.NouvelleBase();
        public readonly DirectoryInfo dossier = BRIDATOFile.getRepertoireTemporaire();

        public Base(string secret = "bridato-secret")
        {
            MariaDb.Executer("INSERT INTO SOCIETE (SOC_CODE) VALUES ('CAB'); INSERT INTO ADRESSE (ADR_ID, ADR_CODE, SOC_CODE) VALUES (1, 'BOULANGERIE', 'CAB');" +
                "INSERT INTO PARAMETRE (PAR_SECTION, PAR_ENTREE, PAR_VAL) VALUES ('GED', 'REPERTOIRE', '" + Path.Combine(dossier.FullName, "ged") + "')," +
                " ('JSE', 'SHORTCUT', 'BRIDATO'), ('JSE', 'SECRET', '" + secret + "')", nom);
        }

        public void Dispose()
        {
            dossier.Delete(true);
        }

        /// <summary>A PDF of this many pages in the temporary folder.</summary>
        public string Pdf(string fichier, int pages = 1)
        {
            PdfDocument document = new PdfDocument();
            for (int i = 0; i < pages; i++) document.AddPage();
            document.Save(Path.Combine(dossier.FullName, fichier));
            return Path.Combine(dossier.FullName, fichier);
        }

        /// <summary>Stores the file in the GED of dossier 1, at its root; returns its DAA_ID.</summary>
        public static long Document(ProxyBase proxy, string fichier)
        {
            return new BRIDATOMetierGed(proxy.cnx).ajouteDocument(1, 0, new FileInfo(fichier));
        }
    }
}
