using System;
using BRIDATO.SQL;

namespace SoltaZa.Contexte.Dossier
{
     /// <summary>
    /// Classe des enregistrements de la table DECLARATION_MODIF_SALARIE
    /// </summary>
	[BRIDATOAttributTableBdd("DECLARATION_MODIF_SALARIE")]
    public class BRIDATOEnrDeclaration_modif_salarie : BRIDATOEnr
	{
	/// <summary>
	/// Coonstructeur
	/// </summary>
	public BRIDATOEnrDeclaration_modif_salarie() : base() {}

	/// <summary>
	/// retourne le type de la table associée
	/// </summary>
	/// <returns>le type de la table associée</returns>
	public override Type getTypeBRIDATOTable()
	{return typeof(BRIDATOTableDeclaration_modif_salarie);}

	/// <summary>
	/// retourne la valeur formattée du champ cle primaire
	/// </summary>
	/// <returns>la valeur du champ</returns>
	public override string ToString()
	{return private_idId.ToString();}

#region Propriétés
    /// <summary>
    /// DMS_ID is the primary key, as ToString and the lookups by clePrimaire assume.
    /// </summary>
    [BRIDATOAttributRubriqueBdd("DMS_ID", true, BRIDATOAttributRubriqueBdd.BRINORELConst.BRIDATO_LONG, true, false, 9, 0)]
    private Int64 private_idId;
   		
    /// <summary>
    /// Retourne et affecte le champ idId associé à la rubrique "DMS_ID"
    /// </summary>
	/// <returns>valeur Int64"longueur maxi 9"</returns>
    public Int64 idId
        {
        get { return private_idId; }
        set 
            {
                // Setting the same value again returns early, so no change is logged and an
                // unchanged field is not marked for saving.
                if (value == private_idId) return;
                private_idId = value;
                AjouteHistoriqueModification("private_idId");
            }
       }
	
    [BRIDATOAttributRubriqueBdd("SAL_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.BRIDATO_LONG, true, false, 9, 0)]
    private Int64 private_idSal;
   		
    /// <summary>
    /// Retourne et affecte le champ idSal associé à la rubrique "SAL_ID"
    /// </summary>
	/// <returns>valeur Int64"longueur maxi 9"</returns>
    public Int64 idSal
        {
        get { return private_idSal; }
        set 
            {
                if (value == private_idSal) return;
                private_idSal = value;
                AjouteHistoriqueModification("private_idSal");
            }
       }
	
    [BRIDATOAttributRubriqueBdd("DSN_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.BRIDATO_LONG, true, false, 9, 0)]
    private Int64 private_idDsn;
   		
    /// <summary>
    /// Retourne et affecte le champ idDsn associé à la rubrique "DSN_ID"
    /// </summary>
	/// <returns>valeur Int64"longueur maxi 9"</returns>
    public Int64 idDsn
        {
        get { return private_idDsn; }
        set 
            {
                if (value == private_idDsn) return;
                private_idDsn = value;
                AjouteHistoriqueModification("private_idDsn");
            }
       }
	
    [BRIDATOAttributRubriqueBdd("DMS_DATE_MODIF", false, BRIDATOAttributRubriqueBdd.BRINORELConst.BRIDATO_DATE, true, false, 9, 8)]
    private string private_dDateModif = "";
		
    /// <summary>
    /// Retourne et affecte le champ dDateModif associé à la rubrique "DMS_DATE_MODIF"
    /// </summary>
	/// <returns>valeur string"Format:YYYMMJJ"</returns>
    public string dDateModif
        {
        get { return private_dDateModif; }
        set 
            {
            // Null and empty both become "". The date check only runs on a non-empty value, so a
            // date can be cleared but a bad one throws before anything is stored.
            if (string.IsNullOrEmpty(value)) value = "";	
			if (value == private_dDateModif) return;
			
            if (!string.IsNullOrEmpty(value)
                && !BRIDATO.Util.BRIDATODate.DateValide(value, BRIDATO.Util.BRIDATODate.Format.YYYYMMDD))
                    throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
            private_dDateModif = value;
            AjouteHistoriqueModification("private_dDateModif");
            }
            }
    
    [BRIDATOAttributRubriqueBdd("DMS_NIR", false, BRIDATOAttributRubriqueBdd.BRINORELConst.BRIDATO_STR, true, false, 9, 13)]
    private string private_sNir = "";
		
    /// <summary>
    /// Retourne et affecte le champ sNir associé à la rubrique "DMS_NIR"
    /// </summary>
	/// <returns>valeur string"longueur maxi 13"</returns>
    public string sNir
        {
        get { return private_sNir; }
        set 
            {
            if (string.IsNullOrEmpty(value)) value = "";	
			if (value == private_sNir) return;
			
            // Values longer than 13 characters are cut to the first 13 without an error, to fit
            // the column width.
            if (!string.IsNullOrEmpty(value) && value.Length > 13) value = value.Substring(0, 13);
            private_sNir = value;
            AjouteHistoriqueModification("private_sNir");
            }
            }
    
    [BRIDATOAttributRubriqueBdd("DMS_NOM_FAM", false, BRIDATOAttributRubriqueBdd.BRINORELConst.BRIDATO_STR, true, false, 9, 80)]
    private string private_sNomFam = "";
		
    /// <summary>
    /// Retourne et affecte le champ sNomFam associé à la rubrique "DMS_NOM_FAM"
    /// </summary>
	/// <returns>valeur string"longueur maxi 80"</returns>
    public string sNomFam
        {
        get { return private_sNomFam; }
        set 
            {
            if (string.IsNullOrEmpty(value)) value = "";	
			if (value == private_sNomFam) return;
			
            // Names longer than 80 characters are cut to 80 without an error.
            if (!string.IsNullOrEmpty(value) && value.Length > 80) value = value.Substring(0, 80);
            private_sNomFam = value;
            AjouteHistoriqueModification("private_sNomFam");
            }
            }
    
    [BRIDATOAttributRubriqueBdd("DMS_PRENOM", false, BRIDATOAttributRubriqueBdd.BRINORELConst.BRIDATO_STR, true, false, 9, 80)]
    private string private_sPrenom = "";
		
    /// <summary>
    /// Retourne et affecte le champ sPrenom associé à la rubrique "DMS_PRENOM"
    /// </summary>
	/// <returns>valeur string"longueur maxi 80"</returns>
    public string sPrenom
        {
        get { return private_sPrenom; }
        set 
            {
            if (string.IsNullOrEmpty(value)) value = "";	
			if (value == private_sPrenom) return;
			
            // First names longer than 80 characters are cut to 80 without an error.
            if (!string.IsNullOrEmpty(value) && value.Length > 80) value = value.Substring(0, 80);
            private_sPrenom = value;
            AjouteHistoriqueModification("private_sPrenom");
            }
            }
    
    [BRIDATOAttributRubriqueBdd("DMS_NAISSANCE_DATE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.BRIDATO_DATE, true, false, 9, 8)]
    private string private_dNaissance = "";
		
    /// <summary>
    /// Retourne et affecte le champ dNaissance associé à la rubrique "DMS_NAISSANCE_DATE"
    /// </summary>
	/// <returns>valeur string"Format:YYYMMJJ"</returns>
    public string dNaissance
        {
        get { return private_dNaissance; }
        set 
            {
            if (string.IsNullOrEmpty(value)) value = "";	
			if (value == private_dNaissance) return;
			
            // A non-empty value must be a valid YYYYMMDD date. Otherwise it throws, and the old
            // value and the change log stay as they were.
            if (!string.IsNullOrEmpty(value)
                && !BRIDATO.Util.BRIDATODate.DateValide(value, BRIDATO.Util.BRIDATODate.Format.YYYYMMDD))
                    throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
            private_dNaissance = value;
            AjouteHistoriqueModification("private_dNaissance");
            }
            }
    #endregion
}
}
