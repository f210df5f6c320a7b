using System;
using System.IO;
using System.Linq;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Metier
{
    /// <summary>
    /// La GED de la base DiaClient. Cette partie : les documents, leur classement, leurs critères,
    /// leurs filtres et leurs fichiers, rangés zippés et cryptés (BRIDATOFile.CrypteZip) dans le
    /// répertoire des documents.
    /// </summary>
    public partial class BRIDATOMetierGed
    {
        private readonly BRIDATOBddDiaClientCnx cnx;

        /// <summary>Le dossier en cours de l'appelant (au départ celui de la connexion).</summary>
        public BRIDATOEnrAdresse adresseEnCours { get; set; }

        public BRIDATOMetierGed(BRIDATOBddDiaClientCnx cnx)
        {
            this.cnx = cnx;
            adresseEnCours = cnx.adresseEnCours;
        }

        /// <summary>
        /// Le répertoire des fichiers des documents : le paramètre GED / REPERTOIRE de la base,
        /// sinon GED/&lt;base&gt; sous le dossier personnel de l'utilisateur.
        /// </summary>
        public DirectoryInfo repertoireDocuments
        {
            get
            {
                string sRepertoire = cnx.parametresWeb.getParam("GED", "REPERTOIRE");
                if (string.IsNullOrEmpty(sRepertoire))
                    sRepertoire = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "GED", cnx.database);
                return new DirectoryInfo(sRepertoire);
            }
        }

        /// <summary>
        /// Le classement daaId avec son document, ou null s'il n'existe pas ou que le filtre l'écarte ;
        /// bAvecCriteres : avec les critères du document.
        /// </summary>
        public BRIDATOEnrDoc_arbo_adr getDocument(long daaId, BRIDATOGedFiltre filtre, bool bAvecCriteres)
        {
            BRIDATOEnrDoc_arbo_adr document = new BRIDATOTableDoc_arbo_adr(cnx).SelectUnEnregistrement(daaId);
            if (document == null) return null;
            return filtreDocuments(new BRIDATOEnrDoc_arbo_adr[] { document }, filtre, bAvecCriteres).FirstOrDefault();
        }

        /// <summary>
        /// Copie en clair le fichier du classement daaId dans un nouveau répertoire temporaire et la
        /// rend (un fichier absent si le document n'a pas de fichier). bDerniereVersion : celui de
        /// la dernière version ; bNomOriginal : sous le nom du document, sinon sous &lt;DAA_ID&gt;.
        /// </summary>
        public FileInfo recupereDocument(long daaId, bool bDerniereVersion, bool bNomOriginal)
        {
            BRIDATOEnrDoc_arbo_adr document = getDocument(daaId, null, false);
            if (document == null) throw new BRIDATOException("Le document " + daaId + " n'existe pas");
            while (bDerniereVersion && document.idVersionning != 0)
                document = getDocument(document.idVersionning, null, false);
            string sExtension = string.IsNullOrEmpty(document.oDocument.sType) ? "" : "." + document.oDocument.sType;
            string sNom = bNomOriginal ? BRIDATOFile.valideNomFichier(document.oDocument.sNom) : document.idId.ToString();
            FileInfo fichier = new FileInfo(Path.Combine(BRIDATOFile.getRepertoireTemporaire().FullName, sNom + sExtension));
            FileInfo stocke = fichierStocke(document.oDocument.idId);
            if (stocke.Exists) BRIDATOFile.DecrypteDezip(stocke, fichier);
            return fichier;
        }

        /// <summary>
        /// Range le fichier comme un nouveau document (sNom, sinon le nom du fichier) classé dans la
        /// rubrique arbogedid (0 : à la racine) du dossier adrid ; rend l'identifiant du classement.
        /// </summary>
        public long ajouteDocument(long adrid, long arbogedid, FileInfo fichier, string sNom = null)
        {
            BRIDATOEnrDocument document = new BRIDATOEnrDocument();
            document.sNom = string.IsNullOrEmpty(sNom) ? Path.GetFileNameWithoutExtension(fichier.Name) : sNom;
            document.sType = Path.GetExtension(fichier.Name).TrimStart('.');
            new BRIDATOTableDocument(cnx).SauvegardeEnregistrement(document);
            range(document.idId, fichier);
            BRIDATOEnrDoc_arbo_adr classement = new BRIDATOEnrDoc_arbo_adr();
            classement.oDocument = document;
            classement.idArboged = arbogedid;
            classement.idAdr = adrid;
            new BRIDATOTableDoc_arbo_adr(cnx).SauvegardeEnregistrement(classement);
            return classement.idId;
        }

        /// <summary>
        /// Range le fichier comme la version suivante du classement daaId (même nom, même rubrique,
        /// même dossier), que l'ancien désigne désormais ; rend l'identifiant du nouveau classement.
        /// </summary>
        public long ajouteVersion(long daaId, FileInfo fichier)
        {
            BRIDATOTableDoc_arbo_adr table = new BRIDATOTableDoc_arbo_adr(cnx);
            BRIDATOEnrDoc_arbo_adr ancien = table.SelectUnEnregistrement(daaId);
            if (ancien == null) throw new BRIDATOException("Le document " + daaId + " n'existe pas");
            ancien.idVersionning = ajouteDocument(ancien.idAdr, ancien.idArboged, fichier, ancien.oDocument.sNom);
            table.SauvegardeEnregistrement(ancien);
            return ancien.idVersionning;
        }

        /// <summary>Le fichier rangé du document idDocument (il peut ne pas exister).</summary>
        private FileInfo fichierStocke(long idDocument)
        {
            return new FileInfo(Path.Combine(repertoireDocuments.FullName, idDocument + ".ged"));
        }

        private void range(long idDocument, FileInfo fichier)
        {
            FileInfo crypte = BRIDATOFile.CrypteZip(fichier);
            FileInfo stocke = fichierStocke(idDocument);
            stocke.Directory.Create();
            if (stocke.Exists) stocke.Delete();
            crypte.MoveTo(stocke.FullName);
        }

        /// <summary>
        /// Les documents que le filtre garde (tous sans filtre), avec leurs critères quand ils sont
        /// demandés ou que le filtre en a besoin.
        /// </summary>
        private BRIDATOEnrDoc_arbo_adr[] filtreDocuments(BRIDATOEnrDoc_arbo_adr[] documents, BRIDATOGedFiltre filtre, bool bAvecCriteres)
        {
            BRIDATOGedFiltreAvance avance = filtre == null ? null : filtre.filtreAvance;
            BRIDATOGedFiltreCritere.BRIDATOGedConditionCritere[] conditions = avance == null || avance.filtreCritere == null || avance.filtreCritere.criteres == null
                ? new BRIDATOGedFiltreCritere.BRIDATOGedConditionCritere[0] : avance.filtreCritere.criteres;
            if (bAvecCriteres || conditions.Length > 0) chargeCriteres(documents);
            bool bDernieresVersions = filtre != null && filtre.filtreSpecifique != null && filtre.filtreSpecifique.bDernieresVersions;
            return documents.Where(d =>
                !(bDernieresVersions && d.idVersionning != 0)
                && (avance == null || string.IsNullOrEmpty(avance.sNom) || d.oDocument.sNom.IndexOf(avance.sNom, StringComparison.OrdinalIgnoreCase) >= 0)
                && conditions.All(c => d.criteres.Any(dc => dc.oCritged != null && dc.oCritged.sCode == c.sCodeCritere && dc.sValeur == c.sValeur))
            ).ToArray();
        }

        /// <summary>Lit les critères des documents (une requête pour tous).</summary>
        private void chargeCriteres(BRIDATOEnrDoc_arbo_adr[] documents)
        {
            BRIDATOEnrDoc_crit[] criteres = new BRIDATOTableDoc_crit(cnx).recupCriteres(documents.Select(d => d.oDocument.idId).Distinct().ToArray());
            foreach (BRIDATOEnrDoc_arbo_adr document in documents)
                document.criteres = criteres.Where(c => c.idDocument == document.oDocument.idId).ToArray();
        }
    }
}
