/*
 * Maps one row of the TEMPS_PARTIEL_THERA table to typed fields, each bound to its column by the
 * attribute above it. Every setter compares the new value with the stored one. Only on a change
 * does it write the field and call AjouteHistoriqueModification with the private field's name, so
 * assigning an equal value leaves the history untouched. The two date setters also turn null into
 * "" and check any non-empty text before storing it.
 */
using System;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace SoltaZa.Contexte.Dossier
{
    /// <summary>
    /// Enregistrement de la table TEMPS_PARTIEL_THERA (temps partiel thérapeutique d'une déclaration
    /// d'arrêt de travail, bloc DSN S21.G00.66).
    /// </summary>
    [BRIDATOAttributTableBdd("TEMPS_PARTIEL_THERA", false, false)]
    public class BRIDATOEnrTemps_partiel_thera : BRIDATOEnr
    {
        public BRIDATOEnrTemps_partiel_thera() { }

        public override Type getTypeBRIDATOTable() { return typeof(BRIDATOTableTemps_partiel_thera); }

        /// <summary>
        /// Prints only the key, so two records with the same idId print the same way.
        /// </summary>
        public override string ToString() { return private_idId.ToString(); }

        /// <summary>
        /// Primary key TPT_ID; it stays 0 until a value is assigned.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TPT_ID", true, BRIDATOAttributRubriqueBdd.BRINORELConst.NOT_NULL, true, false, 45, 0)]
        Int64 private_idId;
        /// <summary>Identifiant</summary>
        public Int64 idId { get { return private_idId; } set { if (value != private_idId) { private_idId = value; AjouteHistoriqueModification("private_idId"); } } }

        /// <summary>
        /// DAT_ID links this line to its declaration by id only; no object reference to that
        /// declaration is kept here.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DAT_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NOT_NULL, true, false, 45, 0)]
        Int64 private_idDat;
        /// <summary>Identifiant de la déclaration d'arrêt de travail</summary>
        public Int64 idDat { get { return private_idDat; } set { if (value != private_idDat) { private_idDat = value; AjouteHistoriqueModification("private_idDat"); } } }

        /// <summary>
        /// Compared with != as a double, so assigning NaN counts as a change every time, because
        /// NaN never equals itself.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TPT_R_MONTANT_CALC", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NOT_NULL, true, false, 45, 0)]
        Double private_rMontantCalc;
        /// <summary>Montant calculé</summary>
        public Double rMontantCalc { get { return private_rMontantCalc; } set { if (value != private_rMontantCalc) { private_rMontantCalc = value; AjouteHistoriqueModification("private_rMontantCalc"); } } }

        /// <summary>
        /// Nullable manual amount: moving from null to a value, or from a value back to null,
        /// records a change, while assigning null over null records nothing.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TPT_R_MONTANT_SAISI", false, BRIDATOAttributRubriqueBdd.BRINORELConst.VIDE, true, true, 45, 0)]
        Double? private_rMontantSaisi = null;
        /// <summary>Montant saisi manuellement</summary>
        public Double? rMontantSaisi { get { return private_rMontantSaisi; } set { if (value != private_rMontantSaisi) { private_rMontantSaisi = value; AjouteHistoriqueModification("private_rMontantSaisi"); } } }

        /// <summary>
        /// Starts false, so setting false on a fresh record records no modification.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TPT_B_EXCLURE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NOT_NULL, true, false, 45, 0)]
        Boolean private_bExclure = false;
        /// <summary>Exclusion</summary>
        public Boolean bExclure { get { return private_bExclure; } set { if (value != private_bExclure) { private_bExclure = value; AjouteHistoriqueModification("private_bExclure"); } } }

        /// <summary>
        /// Null and empty are both stored as "" without validation, so clearing an already empty
        /// date records nothing. A non-empty value that fails the AAAAMMJJ check throws before the
        /// field or the history is touched, and the previous date is kept.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TPT_DATE_DEB", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NOT_NULL, true, false, 45, 8)]
        String private_dDateDeb = "";
        /// <summary>Date de début (yyyyMMdd)</summary>
        public String dDateDeb { get { return private_dDateDeb; } set { if (String.IsNullOrEmpty(value)) { value = ""; }; if (value != private_dDateDeb) { if (value != "" && !BRIDATODate.DateValide(value, BRIDATODate.Format.AAAAMMJJ)) throw new BRIDATOEnrExceptionDateInvalide("Date invalide  "); private_dDateDeb = value; AjouteHistoriqueModification("private_dDateDeb"); } } }

        /// <summary>
        /// Same rules as dDateDeb; nothing here compares the end date with the start date.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TPT_DATE_FIN", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NOT_NULL, true, false, 45, 8)]
        String private_dDateFin = "";
        /// <summary>Date de fin (yyyyMMdd)</summary>
        public String dDateFin { get { return private_dDateFin; } set { if (String.IsNullOrEmpty(value)) { value = ""; }; if (value != private_dDateFin) { if (value != "" && !BRIDATODate.DateValide(value, BRIDATODate.Format.AAAAMMJJ)) throw new BRIDATOEnrExceptionDateInvalide("Date invalide  "); private_dDateFin = value; AjouteHistoriqueModification("private_dDateFin"); } } }
    }
}
