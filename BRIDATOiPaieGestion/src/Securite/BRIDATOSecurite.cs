/*
 * Codes for the secured tables, the document-management access levels, the kinds of table
 * operation, and how a heading is shown: normally, greyed and read-only, or hidden.
 */
namespace BRIDATO.iPaie.Gestion.Securite
{
    public enum CodeSecuriteTable
    {
        Fonctions = 1,
        Etablissement = 2,
        Service = 3,
        Categorie = 4,
        /// <summary>
        /// Passed by the absence-reason attribute to genereConditionSQLSecurite, like the positive
        /// codes.
        /// </summary>
        Motif_Absence = -1
    }
    public enum BRIDATOEnumSecuriteFct
    {
        FCT_GED_AUCUN = 0,
        FCT_GED_EMPLOYE = 1,
        FCT_GED_FULL = 2
    }

    public enum BRIDATOEnumSecuriteTableType
    {
        Ajout = 1,
        Suppression = 2,
        Modification = 3,
        Impression = 4
    }
    public enum BRIDATOEnumSecuriteRubrique
    {
        Aucune = 1,
        GriseNonModifiable = 2,
        Invisible = 3
    }
}
