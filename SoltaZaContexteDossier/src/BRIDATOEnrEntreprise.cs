/*
 * Maps one row of the ENTREPRISE table to a record object whose fields are bound to columns by
 * attributes. Each public property writes its private field only when the value changes, and then
 * reports the private field's name to AjouteHistoriqueModification. Text properties turn null into
 * an empty string and cut values down to a fixed maximum length before storing them.
 * getTypeBRIDATOTable ties the record to BRIDATOTableEntreprise.
 */
using System;
using BRIDATO;
using BRIDATO.SQL;
using BRIDATO.Util;
using SoltaZa.Entites.Dossier;

namespace SoltaZa.Contexte.Dossier
{
    [BRIDATOAttributTableBdd("ENTREPRISE")]
    public class BRIDATOEnrEntreprise : BRIDATOEnr
    {
        public BRIDATOEnrEntreprise() : base() { }

        [BRIDATOAttributRubriqueBdd("ENT_ID", true, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 1, 0)]
        private Int64 private_idId = 0;
        
        [BRIDATOAttributRubriqueBdd("ENT_SIREN", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 4, 9)]
        private String private_sSiren = "";
        
        [BRIDATOAttributRubriqueBdd("ETA_ID", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 1, 0)]
        private Int64 private_idEta = 0;
        
        [BRIDATOAttributRubriqueBdd("ENT_IMPLANTATION", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 10, 2)]
        private String private_sImplantation = "";
        
        [BRIDATOAttributRubriqueBdd("ENT_CODE_CONV", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 37, 4)]
        private String private_sCodeConv = "";
        
        /// <summary>
        /// Tells the base record class which table type manages this record.
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableEntreprise);
        }
		
        /// <summary>
        /// Gives the primary key as text, so a record with idId 42 shows as "42".
        /// </summary>
        public override string ToString()
        {
            return private_idId.ToString();
        }
        
        /// <summary>
        /// Setting the same value again records nothing. Only a real change is passed to
        /// AjouteHistoriqueModification, which receives the field name rather than the property
        /// name.
        /// </summary>
        public Int64 idId { get { return private_idId; } set { if (value != private_idId) { private_idId = value; AjouteHistoriqueModification("private_idId"); } } }
        /// <summary>
        /// Null is stored as "". A longer value keeps only its first 9 characters, so "1234567890"
        /// is stored as "123456789".
        /// </summary>
        public String sSiren { get { return private_sSiren; } set { if (value == null) { value = ""; } if (value != private_sSiren) { if (value != null && value.Length > 9){ value = value.Substring(0, 9); } private_sSiren = value; AjouteHistoriqueModification("private_sSiren"); } } }
        public Int64 idEta { get { return private_idEta; } set { if (value != private_idEta) { private_idEta = value; AjouteHistoriqueModification("private_idEta"); } } }
        /// <summary>
        /// Keeps at most 2 characters. For example, "ABC" is stored as "AB".
        /// </summary>
        public String sImplantation { get { return private_sImplantation; } set { if (value == null) { value = ""; } if (value != private_sImplantation) { if (value != null && value.Length > 2){ value = value.Substring(0, 2); } private_sImplantation = value; AjouteHistoriqueModification("private_sImplantation"); } } }
        /// <summary>
        /// Keeps at most 4 characters, and null becomes "".
        /// </summary>
        public String sCodeConv { get { return private_sCodeConv; } set { if (value == null) { value = ""; } if (value != private_sCodeConv) { if (value != null && value.Length > 4){ value = value.Substring(0, 4); } private_sCodeConv = value; AjouteHistoriqueModification("private_sCodeConv"); } } }
        
    }
}
