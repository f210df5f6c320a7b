using System;
using BRIDATO.SQL;

namespace SoltaZa.Contexte.Dossier
{
    /// <summary>
    /// Enregistrement de la table ACTIVITE
    /// </summary>
    [BRIDATOAttributTableBdd("ACTIVITE", false, false)]
    public class BRIDATOEnrActivite : BRIDATOEnr
    {
        /// <summary>
        /// Constructeur d'une nouvelle instance de la classe.
        /// </summary>
        public BRIDATOEnrActivite() { }
        
        /// <summary>
        /// Récupération du type de la table associée à l'enregistrement.
        /// </summary>
        /// <returns>Type de la table associée à l'enregistrement</returns>
        public override Type getTypeBRIDATOTable() { return typeof(BRIDATOTableActivite); }

        /// <summary>
        /// Conversion en chaine
        /// </summary>
        /// <returns>Valeur sous forme  chaine de caractères.</returns>
        public override string ToString()
        {
            // Shows only the identifier.
            return private_idId.ToString();
        }

       
        /// <summary>
        /// Identifiant
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ACT_ID", true, BRIDATOAttributRubriqueBdd.BRINORELConst.NOT_NULL, true, false, 1, 0)]
        Int64 private_idId;
        /// <summary>
        ///  Identifiant
        /// </summary>
        public Int64 idId { get { return private_idId; } set { if (value != private_idId) { private_idId = value; AjouteHistoriqueModification("private_idId"); } } }

        /// <summary>
        /// Type
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ACT_TYPE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NOT_NULL, true, false, 4, 2)]
        String private_sType = "";
        /// <summary>
        ///  Type
        /// </summary>
        public String sType { get { return private_sType; } set { if (String.IsNullOrEmpty(value)) { value = ""; }; if (value != private_sType) { if (!String.IsNullOrEmpty(value) && value.Length > 2) { value = value.Substring(0, 2); } private_sType = value; AjouteHistoriqueModification("private_sType"); } } }

        /// <summary>
        /// MesureCalc
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ACT_R_MESURE_CALC", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NOT_NULL, true, false, 1, 0)]
        Double private_rMesureCalc;
        /// <summary>
        ///  MesureCalc
        /// </summary>
        public Double rMesureCalc { get { return private_rMesureCalc; } set { if (value != private_rMesureCalc) { private_rMesureCalc = value; AjouteHistoriqueModification("private_rMesureCalc"); } } }

        /// <summary>
        /// Unité
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ACT_UNITE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NOT_NULL, true, false, 4, 2)]
        String private_sUnite = "";
        /// <summary>
        ///  Unité
        /// </summary>
        public String sUnite { get { return private_sUnite; } set { if (String.IsNullOrEmpty(value)) { value = ""; }; if (value != private_sUnite) { if (!String.IsNullOrEmpty(value) && value.Length > 2) { value = value.Substring(0, 2); } private_sUnite = value; AjouteHistoriqueModification("private_sUnite"); } } }

        /// <summary>
        /// Identifiant de la rémunération
        /// </summary>
        [BRIDATOAttributRubriqueBdd("REM_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NOT_NULL, true, false, 1, 0)]
        Int64 private_idRem;
        /// <summary>
        ///  Identifiant de la rémunération
        /// </summary>
        public Int64 idRem { get { return private_idRem; } set { if (value != private_idRem) { private_idRem = value; AjouteHistoriqueModification("private_idRem"); } } }



        /// <summary>
        /// Mesure saisie manuellement
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ACT_R_MESURE_SAISI", false, BRIDATOAttributRubriqueBdd.BRINORELConst.VIDE, true, true, 4, 0)]
        Double? private_rMesureSaisi = null;
        /// <summary>
        /// Mesure saisie manuellement
        /// </summary>
        public Double? rMesureSaisi { get { return private_rMesureSaisi; } set { if (value != private_rMesureSaisi) { private_rMesureSaisi = value; AjouteHistoriqueModification("private_rMesureSaisi"); } } }

        /// <summary>
        /// Exclusion
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ACT_B_EXCLURE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NOT_NULL, true, false, 12, 0)]
        Boolean private_bExclure = false;
        /// <summary>
        ///  Exclusion
        /// </summary>
        public Boolean bExclure { get { return private_bExclure; } set { if (value != private_bExclure) { private_bExclure = value; AjouteHistoriqueModification("private_bExclure"); } } }

       
    }
}
