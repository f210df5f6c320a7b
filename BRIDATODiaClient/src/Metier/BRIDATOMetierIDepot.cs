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
        /// Le nombre de documents du panier iDepot du dossier adrid.
        /// </summary>
        public int recupNbDocdansDossier(long adrid)
        {
            if (adrid <= 0) return 0;
            return tablePaniere.SQLSelectEnregistrements(new BRIDATOEnrPaniere_doc[] { new BRIDATOEnrPaniere_doc { idAdr = adrid } });
        }
    }
}
