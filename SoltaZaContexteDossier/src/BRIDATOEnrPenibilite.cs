/*
 * Represents one row of the PENIBILITE table as a record with four typed fields, each linked to
 * its column by an attribute on its private backing field. Every setter stores a value only when
 * it differs from the current one, and then passes the private field's name to
 * AjouteHistoriqueModification. getTypeBRIDATOTable ties this record type to
 * BRIDATOTablePenibilite, the table class that loads and saves it.
 */
using System;
using BRIDATO.SQL;

namespace SoltaZa.Contexte.Dossier
{
    /// <summary>
    /// Enregistrement de la table PENIBILITE
    /// </summary>
    [BRIDATOAttributTableBdd("PENIBILITE", false, false)]
    public class BRIDATOEnrPenibilite : BRIDATOEnr
    {
        #region Constructeurs

        /// <summary>
        /// Constructeurs vide
        /// </summary>
        public BRIDATOEnrPenibilite() : base() { }

        /// <summary>
        /// Retourne le type de la classe ACDtable associée
        /// </summary>
        /// <returns>typeof(BRIDATOTablePenibilite)</returns>
        public override Type getTypeBRIDATOTable()
        {
            // Pairs the record with its table class, which in turn names this class as its record
            // type.
            return typeof(BRIDATOTablePenibilite);
        }

        #endregion
        #region ToString

        /// <summary>
        /// Retourne le libellé 
        /// </summary>
        /// <returns>Identifiant de l'enregistrement</returns>
        public override string ToString()
        {
            // Shows only the id, so a record that has not yet been given one prints "0".
            return private_idId.ToString();
        }
        #endregion
        #region Champs

        #region idId
        [BRIDATOAttributRubriqueBdd("PEN_ID", true, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 10)]
        private long private_idId = 0;

        /// <summary>
        /// Pseudo Identificateur unique de l'enregistrement
        /// </summary> 
        public long idId
        {
            get { return private_idId; }
            set
            {
                if (value != private_idId)
                {
                    private_idId = value;
                    // The name passed is the private field's name, as for every other field in
                    // this class, not the property's.
                    AjouteHistoriqueModification("private_idId");
                }
            }
        }

        #endregion
        #region sFacteur
        [BRIDATOAttributRubriqueBdd("PEN_FACTEUR", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 10, 2)]
        private string private_sFacteur = "";

        /// <summary>
        /// Champs sFacteur (VARCHAR)
        /// longueur max = 2 - mappé sur le champ Facteur
        /// </summary> 
        public string sFacteur
        {
            get { return private_sFacteur; }
            set
            {
                // Null becomes "", so setting null on an empty field is seen as no change and
                // records nothing.
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_sFacteur)
                {
                    // The length cap applies after the change test. Setting "ABC" on a field
                    // holding "AB" still records a modification, even though "AB" stays stored.
                    if (!string.IsNullOrEmpty(value) && value.Length > 2) value = value.Substring(0, 2);
                    private_sFacteur = value;
                    AjouteHistoriqueModification("private_sFacteur");
                }
            }
        }

        #endregion
        #region idDc
        [BRIDATOAttributRubriqueBdd("DC_ID", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 10)]
        private long private_idDc = 0;

        /// <summary>
        /// Identifiant de la déclaration contrat liée
        /// </summary> 
        public long idDc
        {
            get { return private_idDc; }
            set
            {
                if (value != private_idDc)
                {
                    private_idDc = value;
                    // Only a real change is recorded. Setting the same contract id again leaves
                    // the history untouched.
                    AjouteHistoriqueModification("private_idDc");
                }
            }
        }

        #endregion

        #region iAnneeRatt
        [BRIDATOAttributRubriqueBdd("PEN_I_ANNEE_RATT", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 10)]
        private int private_iAnneeRatt = 0;

        /// <summary>
        /// Champs iAnneeRatt (int)
        /// mappé sur le champ AnneeRatt
        /// </summary> 
        public int iAnneeRatt
        {
            get { return private_iAnneeRatt; }
            set
            {
                if (value != private_iAnneeRatt)
                {
                    private_iAnneeRatt = value;
                    // As with the other fields, assigning 0 to a new record changes nothing and
                    // records no history.
                    AjouteHistoriqueModification("private_iAnneeRatt");
                }
            }
        }

        #endregion
        #endregion
    }
}
