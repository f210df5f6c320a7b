namespace BRIDATO.SQL
{
    /// <summary>
    /// Column kind that the iPaie records give in place of the default value. The number at the end
    /// of each name is the schema version that brought the column (CATEG_CODE ...Fixe5 and
    /// CATEG_LIBELLE ...Fixe14, as CONTRAT gives 5 and 14), and is taken as iVersionBase.
    /// </summary>
    public enum EACDTypeRubriqueTableau
    {
        bridatoTypeLOGIQUE = 0,
        bridatoTypeChaineTailleFixe5 = 5,
        bridatoTypeNumerique13 = 13,
        bridatoTypeChaineTailleFixe14 = 14,
        bridatoTypeNumerique16 = 16,
        bridatoTypeNumerique17 = 17,
        bridatoTypeChaineTailleVariable20 = 20
    }
}
