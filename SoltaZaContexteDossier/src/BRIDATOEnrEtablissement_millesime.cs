/*
 * Holds one row of the ETABLISSEMENT_MILLESIME table as four private fields, each tied to a
 * database column by its attribute. Each property setter writes its field only when the new value
 * differs, then calls AjouteHistoriqueModification with that field's name, so assigning an equal
 * value records nothing. getTypeBRIDATOTable pairs this record with
 * BRIDATOTableEtablissement_millesime, which converts these records to and from
 * EtablissementMillesime entities.
 */
using BRIDATO.SQL;
using System;
namespace SoltaZa.Contexte.Dossier
{
    /// <summary>
    /// Permet le stockage des données d'un enregistrement de la table Etablissement_millesime.
    /// </summary>
    [BRIDATOAttributTableBdd("ETABLISSEMENT_MILLESIME", false, false)]
    public class BRIDATOEnrEtablissement_millesime : BRIDATO.SQL.BRIDATOEnr
    {
        /// <summary>
        /// EM_ID is the only column here whose second attribute argument is true, and ToString
        /// returns this value.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("EM_ID", true, BRIDATOAttributRubriqueBdd.BRINORELConst.Null, true, false, 27, 0)]
        private long private_idId;

        [BRIDATOAttributRubriqueBdd("ETA_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Null, true, false, 27, 0)]
        private long private_idEta;

        [BRIDATOAttributRubriqueBdd("EM_I_ANNEE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Null, true, false, 27, 0)]
        private int private_iAnnee;

        [BRIDATOAttributRubriqueBdd("EM_I_DECAL_FISCAL", false, BRIDATOAttributRubriqueBdd.BRINORELConst.Null, true, false, 27, 0)]
        private int private_iDecalFiscal;

        public BRIDATOEnrEtablissement_millesime()
            : base()
        {
        }
        public override Type getTypeBRIDATOTable()
        {
            // Names the table class that goes with this record type.
            return typeof(BRIDATOTableEtablissement_millesime);
        }
        public override string ToString()
        {
            return private_idId.ToString();
        }
        public long idId
        {
            get { return private_idId; }
            set
            {
                if (value != private_idId)
                {
                    private_idId = value;
                    // Passes the field name, not the property or column name; setting idId from 5
                    // to 7 records "private_idId", while setting 7 again records nothing.
                    AjouteHistoriqueModification("private_idId");
                }
            }
        }
        public long idEta
        {
            get { return private_idEta; }
            set
            {
                if (value != private_idEta)
                {
                    private_idEta = value;
                    AjouteHistoriqueModification("private_idEta");
                }
            }
        }
        public int iAnnee
        {
            get { return private_iAnnee; }
            set
            {
                if (value != private_iAnnee)
                {
                    private_iAnnee = value;
                    AjouteHistoriqueModification("private_iAnnee");
                }
            }
        }
        public int iDecalFiscal
        {
            get { return private_iDecalFiscal; }
            set
            {
                if (value != private_iDecalFiscal)
                {
                    private_iDecalFiscal = value;
                    // Works like the other setters, so it records "private_iDecalFiscal" only when
                    // the value actually changes.
                    AjouteHistoriqueModification("private_iDecalFiscal");
                }
            }
        }
    }
}
