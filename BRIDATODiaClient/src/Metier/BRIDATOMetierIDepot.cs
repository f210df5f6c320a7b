using System.Collections.Generic;
using System.IO;
using System.Linq;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.PdfTools;
using BRIDATO.PdfTools.Enum;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Metier
{
    /// <summary>
    /// Le panier iDepot des dossiers : les documents que le client dépose (PANIERE_DOC), leur type
    /// (TYPE_IDEPOT) et la sauvegarde de leur fichier d'origine (PANIERE_BACKUP). Les fichiers sont
    /// rangés dans les blobs, compressés et cryptés comme le font ProxyiDepot.cryptBlob/decryptBlob.
    /// </summary>
    public class BRIDATOMetierIDepot
    {
        private readonly BRIDATOBddDiaClientCnx cnx;
        private readonly BRIDATOTablePaniere_doc tablePaniere;

        public BRIDATOMetierIDepot(BRIDATOBddDiaClientCnx cnx)
        {
            this.cnx = cnx;
            tablePaniere = new BRIDATOTablePaniere_doc(cnx);
        }

        /// <summary>
        /// Le type iDepot d'identifiant id ; une exception s'il n'existe pas.
        /// </summary>
        public BRIDATOEnrType_idepot recupTypeiDepot(long id)
        {
            return new BRIDATOTableType_idepot(cnx).SelectUnEnregistrement(id)
                ?? throw new BRIDATOException("Le type de document iDepot " + id + " n'existe pas.");
        }

        /// <summary>
        /// Ajoute le document pdoc au panier de son dossier avec le fichier sFile, et la sauvegarde
        /// FileBackup (facultative) du fichier d'origine, dont l'identifiant va dans pdoc.idBackup.
        /// </summary>
        public BRIDATOEnrPaniere_doc ajouteDocument(BRIDATOEnrPaniere_doc pdoc, string sFile, string FileBackup)
        {
            if (new BRIDATOMetierDossier(cnx).getDossier(pdoc.idAdr, false) == null)
                throw new BRIDATOException("Le dossier " + pdoc.idAdr + " n'existe pas.");
            FileInfo fichier = fichierExistant(sFile);
            if (!string.IsNullOrEmpty(FileBackup))
            {
                FileInfo sauvegarde = fichierExistant(FileBackup);
                BRIDATOTablePaniere_backup tableBackup = new BRIDATOTablePaniere_backup(cnx);
                BRIDATOEnrPaniere_backup backup = tableBackup.SauvegardeEnregistrement(new BRIDATOEnrPaniere_backup { sNomFichier = sauvegarde.Name });
                tableBackup.ecritFichier(backup.idId, sauvegarde);
                pdoc.idBackup = backup.idId;
            }
            pdoc.sNomFichier = fichier.Name;
            BRIDATOEnrPaniere_doc doc = tablePaniere.SauvegardeEnregistrement(pdoc);
            if (!tablePaniere.ecritFichier(doc.idId, fichier))
                throw new BRIDATOException("Le fichier " + fichier.FullName + " n'a pas pu être enregistré.");
            return doc;
        }

        /// <summary>
        /// Remplace le fichier du document pdocid par sFile.
        /// </summary>
        public void modifieDocument(long pdocid, string sFile)
        {
            BRIDATOEnrPaniere_doc doc = recupDocument(pdocid);
            FileInfo fichier = fichierExistant(sFile);
            doc.sNomFichier = fichier.Name;
            tablePaniere.SauvegardeEnregistrement(doc);
            if (!tablePaniere.ecritFichier(doc.idId, fichier))
                throw new BRIDATOException("Le fichier " + fichier.FullName + " n'a pas pu être enregistré.");
        }

        /// <summary>
        /// Le fichier du document pdocid, écrit en clair sous son nom dans un dossier temporaire.
        /// </summary>
        public FileInfo recupereFichierIDepot(long pdocid)
        {
            BRIDATOEnrPaniere_doc doc = recupDocument(pdocid);
            FileInfo fichier = new FileInfo(Path.Combine(BRIDATOFile.getRepertoireTemporaire().FullName, doc.sNomFichier));
            if (!tablePaniere.litFichier(pdocid, fichier))
                throw new BRIDATOException("Le document " + pdocid + " n'a pas de fichier.");
            fichier.Refresh();
            return fichier;
        }

        /// <summary>
        /// Analyse, répare, optimise et convertit en PDF/A (PribeVia.traiteDocument) le PDF fichier,
        /// avec le profil d'optimisation du type du document paniereid (moyenne qualité sans type).
        /// Le résultat est écrit dans un dossier temporaire à lui.
        /// </summary>
        public FileInfo appliqueNormalisationPdf(FileInfo fichier, long paniereid)
        {
            BRIDATOEnrPaniere_doc doc = recupDocument(paniereid);
            BRIDATOEnumProfileOptimize profil = doc.oType_idepot != null && doc.oType_idepot.idId != 0
                ? (BRIDATOEnumProfileOptimize)doc.oType_idepot.iProfil : BRIDATOEnumProfileOptimize.MOYENNE_QUALITE;
            PribeVia pdf = new PribeVia();
            FileInfo resultat = new FileInfo(Path.Combine(BRIDATOFile.getRepertoireTemporaire().FullName, "normalise.pdf"));
            if (!pdf.traiteDocument(pdf.getParamOptimize(profil), fichier, resultat))
                return null;
            resultat.Refresh();
            return resultat;
        }

        /// <summary>
        /// La sauvegarde backupid, écrite en clair sous son nom dans un dossier temporaire ; null si
        /// elle n'existe pas.
        /// </summary>
        public FileInfo recupArchiveFromBackupId(long backupid)
        {
            BRIDATOTablePaniere_backup tableBackup = new BRIDATOTablePaniere_backup(cnx);
            BRIDATOEnrPaniere_backup backup = tableBackup.SelectUnEnregistrement(backupid);
            if (backup == null) return null;
            FileInfo fichier = new FileInfo(Path.Combine(BRIDATOFile.getRepertoireTemporaire().FullName, backup.sNomFichier));
            if (!tableBackup.litFichier(backupid, fichier)) return null;
            fichier.Refresh();
            return fichier;
        }

        /// <summary>
        /// Le nombre de documents du panier du dossier filtre.adrId par type (seulement les types de
        /// factures saisies par le client avec filtre.bFactureSaisieClient) ; null s'il n'y en a aucun.
        /// </summary>
        public Dictionary<BRIDATOEnrType_idepot, int> recupNbDocdandDossierParType(BRIDATOFiltrePaniere_doc filtre)
        {
            if (filtre.adrId <= 0) return null;
            BRIDATOEnrPaniere_doc exemple = new BRIDATOEnrPaniere_doc { idAdr = filtre.adrId };
            if (filtre.bFactureSaisieClient)
                exemple.oType_idepot = new BRIDATOEnrType_idepot { bFactureSaisieClient = true };
            tablePaniere.SQLSelectEnregistrements(new BRIDATOEnrPaniere_doc[] { exemple });
            Dictionary<BRIDATOEnrType_idepot, int> resultat = tablePaniere.enregistrements
                .Where(d => d.oType_idepot != null && d.oType_idepot.idId != 0)
                .GroupBy(d => d.oType_idepot.idId)
                .ToDictionary(g => g.First().oType_idepot, g => g.Count());
            return resultat.Count > 0 ? resultat : null;
        }

        /// <summary>
        /// Le nombre de documents du panier iDepot du dossier adrid.
        /// </summary>
        public int recupNbDocdansDossier(long adrid)
        {
            if (adrid <= 0) return 0;
            return tablePaniere.SQLSelectEnregistrements(new BRIDATOEnrPaniere_doc[] { new BRIDATOEnrPaniere_doc { idAdr = adrid } });
        }

        private BRIDATOEnrPaniere_doc recupDocument(long pdocid)
        {
            return tablePaniere.SelectUnEnregistrement(pdocid)
                ?? throw new BRIDATOException("Le document " + pdocid + " n'existe pas dans le panier iDepot.");
        }

        private static FileInfo fichierExistant(string chemin)
        {
            FileInfo fichier = new FileInfo(chemin ?? "");
            if (!fichier.Exists) throw new BRIDATOException("Le document " + chemin + " n'existe pas.");
            return fichier;
        }
    }
}
