/*
 * Maps one row of ENTREPRISE_MILLESIME to a record object. The row links an ENT_ID to a millesime
 * number, with a headcount and two CVAE dates that are kept as strings. Each property stores a new
 * value only when it differs from the current one, and then logs the private field name through
 * AjouteHistoriqueModification. The date properties also check any non-empty string against the
 * JJ_MM_AAAA format and reject invalid text with an exception. BRIDATOTableEntreprise_millesime
 * builds and reads these records.
 */
using System;
using BRIDATO;
using BRIDATO.SQL;
using BRIDATO.Util;
using SoltaZa.Entites.Dossier;

namespace SoltaZa.Contexte.Dossier
{
    [BRIDATOAttributTableBdd("ENTREPRISE_MILLESIME")]
    public class BRIDATOEnrEntreprise_millesime : BRIDATOEnr
    {
        public BRIDATOEnrEntreprise_millesime() : base() { }

        [BRIDATOAttributRubriqueBdd("EM_ID", true, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 1, 0)]
        private Int64 private_idId = 0;
        
        [BRIDATOAttributRubriqueBdd("EM_I_MILLESIME", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 1, 0)]
        private Int32 private_iMillesime = 0;
        
        [BRIDATOAttributRubriqueBdd("EM_I_EFFECTIF", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 1, 0)]
        private int private_iEffectif = 0;
        
        [BRIDATOAttributRubriqueBdd("ENT_ID", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 1, 0)]
        private Int64 private_idEnt = 0;
        
        [BRIDATOAttributRubriqueBdd("EM_DATE_DEB_CVAE", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 13, 8)]
        private String private_dDateDebCvae = "";
        
        [BRIDATOAttributRubriqueBdd("EM_DATE_FIN_CVAE", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 13, 8)]
        private String private_dDateFinCvae = "";
        
        /// <summary>
        /// Tells the base record class which table type manages this record.
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableEntreprise_millesime);
        }
		
        /// <summary>
        /// Returns the primary key as text, as in the ENTREPRISE record.
        /// </summary>
        public override string ToString()
        {
            return private_idId.ToString();
        }
        
        public Int64 idId { get { return private_idId; } set { if (value != private_idId) { private_idId = value; AjouteHistoriqueModification("private_idId"); } } }
        public Int32 iMillesime { get { return private_iMillesime; } set { if (value != private_iMillesime) { private_iMillesime = value; AjouteHistoriqueModification("private_iMillesime"); } } }
        public int iEffectif { get { return private_iEffectif; } set { if (value != private_iEffectif) { private_iEffectif = value; AjouteHistoriqueModification("private_iEffectif"); } } }
        /// <summary>
        /// Holds the ENT_ID of the owning ENTREPRISE row. Together with iMillesime it forms the
        /// pair that the table class searches on.
        /// </summary>
        public Int64 idEnt { get { return private_idEnt; } set { if (value != private_idEnt) { private_idEnt = value; AjouteHistoriqueModification("private_idEnt"); } } }
        /// <summary>
        /// Null becomes "", and an empty string is accepted without any check. Non-empty text must
        /// pass BRIDATODate.DateValide for JJ_MM_AAAA, or a BRIDATOEnrExceptionDateInvalide is
        /// thrown before the field or the change log is touched.
        /// </summary>
        public String dDateDebCvae { get { return private_dDateDebCvae; } set { if (value == null) { value = ""; } if (value != private_dDateDebCvae) { if (!string.IsNullOrEmpty(value) && BRIDATODate.DateValide(value, BRIDATODate.Format.JJ_MM_AAAA) == false) { throw new BRIDATOEnrExceptionDateInvalide("Date invalide  "); } private_dDateDebCvae = value; AjouteHistoriqueModification("private_dDateDebCvae"); } } }
        /// <summary>
        /// Applies the same rule as the start date: empty is allowed, and non-empty text must be a
        /// valid JJ_MM_AAAA date.
        /// </summary>
        public String dDateFinCvae { get { return private_dDateFinCvae; } set { if (value == null) { value = ""; } if (value != private_dDateFinCvae) { if (!string.IsNullOrEmpty(value) && BRIDATODate.DateValide(value, BRIDATODate.Format.JJ_MM_AAAA) == false) { throw new BRIDATOEnrExceptionDateInvalide("Date invalide  "); } private_dDateFinCvae = value; AjouteHistoriqueModification("private_dDateFinCvae"); } } }
        
    }
}
