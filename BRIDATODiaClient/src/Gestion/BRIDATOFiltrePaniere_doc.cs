namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Filtre des documents du panier iDepot (BRIDATOMetierIDepot.recupNbDocdandDossierParType).
    /// </summary>
    public class BRIDATOFiltrePaniere_doc
    {
        /// <summary>Dossier (ADRESSE.ADR_ID) du panier.</summary>
        public long adrId { get; set; }

        /// <summary>Seulement les documents d'un type de factures saisies par le client.</summary>
        public bool bFactureSaisieClient { get; set; }
    }
}
