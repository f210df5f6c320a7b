using System;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace SoltaZa.Contexte.Dossier
{
    ///<summary> 
    ///Classe permettant la gestion d'un enregistrement correspondant à la table 
    ///</summary>
    [BRIDATOAttributTableBdd("BORDEREAU_COTISATION")]
    public class BRIDATOEnrBordereau_cotisation : BRIDATOEnr
    {
        /// <summary>
        /// Primary key, filled by the database; zero on a record not yet saved.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("BC_ID", true, BRIDATOAttributRubriqueBdd.BRINORELConst.REQUIS, true, false, 1, 0)]
        private long private_idId;

        [BRIDATOAttributRubriqueBdd("BC_ID_OPS", false, BRIDATOAttributRubriqueBdd.BRINORELConst.REQUIS, true, false, 4, 14)]
        private string private_sIdOps = "";

        /// <summary>
        /// Dates are stored as 8-character strings in year-month-day form, for example "20240131".
        /// </summary>
        [BRIDATOAttributRubriqueBdd("BC_DATE_DEB_RATT", false, BRIDATOAttributRubriqueBdd.BRINORELConst.REQUIS, true, false, 4, 8)]
        private string private_dDateDebRatt = "";

        [BRIDATOAttributRubriqueBdd("BC_DATE_FIN_RATT", false, BRIDATOAttributRubriqueBdd.BRINORELConst.REQUIS, true, false, 4, 8)]
        private string private_dDateFinRatt = "";

        /// <summary>
        /// Required in the table but never filled by the mapping with BordereauCotisation, so new
        /// records keep the default value 0.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("BC_R_MONTANT_CALC", false, BRIDATOAttributRubriqueBdd.BRINORELConst.REQUIS, true, false, 1, 0)]
        private double private_rPasutilise1;

        [BRIDATOAttributRubriqueBdd("BC_R_MONTANT_SAISI", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NONREQUIS, true, true, 1, 0)]
        private double? private_rPasutilise2;

        /// <summary>
        /// Required in the table but never filled by the mapping with BordereauCotisation, so new
        /// records keep the default value 0.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DSN_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.REQUIS, true, false, 1, 0)]
        private long private_idOlddsn;

        [BRIDATOAttributRubriqueBdd("BC_TYPE", false, "U", true, false, 2, 1)]
        private string private_sType = "";

        /// Libelle du bordereau
        [BRIDATOAttributRubriqueBdd("BC_LIB", false, BRIDATOAttributRubriqueBdd.BRINORELConst.REQUIS, true, false, 4, 100)]
        private string private_sLib = "";

        /// Identifiant de la declaration de contrat de caisse 
        [BRIDATOAttributRubriqueBdd("DCC_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.REQUIS, true, false, 10, 0)]
        private long private_idDcc;
        /// <summary>
        /// Length 18, matching the truncation done in the sIdCrmReg setter.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("BC_ID_CRM_REG", false, BRIDATOAttributRubriqueBdd.BRINORELConst.REQUIS, true, false, 37, 18)]
        private string private_sIdCrmReg = "";

        /// <summary> Constructeur de la classe BRIDATOEnrBordereau_cotisation
        /// </summary>
        public BRIDATOEnrBordereau_cotisation()
        {

        }

        /// <summary>	
        /// Fonction pour avoir le type d'BRIDATOSet correspondant	(utilisée par BRIDATOSelection)
        /// @return	Le type d'BRIDATOSet correspondant
        ///	</summary>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableBordereau_cotisation);
        }

        /// <summary> Fonction toString, retourne la chaine par défaut de l'enregistrement
        /// </summary>
        public override string ToString()
        {
            return private_idId.ToString();
        }

        ///<summary>	 recuperation  de la valeur pour le champ idId
        ///@return valeur du champ private_idId, 0 si vide 
        ///</summary>
        public long idId
        {
            get { return private_idId;}
            set
            {
                // Modification history is only recorded when the value really changes, so setting
                // the same value does not mark the record as modified.
                if (value != private_idId)
                {
                    private_idId = value;
                    AjouteHistoriqueModification("private_idId");
                }
            }
        }

        ///<summary>	 recuperation  de la valeur pour le no d'operation
        ///@return valeur du champ private_sIdOps, "" si vide 
        ///</summary>
        public string sIdOps
        {
            get { return private_sIdOps; }
            set
            {
                // Null is stored as an empty string, so a null read back from this property never
                // happens and comparisons with "" work.
                if (value==null || value == "")
                {
                    value = "";
                }
                if (value != private_sIdOps)
                {
                    // Values longer than 14 characters are cut to fit the column, for example a
                    // 20-character value keeps its first 14.
                    if (value != null && value.Length > 14)
                    {
                        value = value.Substring(0, 14);
                    }
                    private_sIdOps = value;
                    AjouteHistoriqueModification("private_sIdOps");
                }
            }
        }

        ///<summary>	 recuperation  de la valeur pour la date de début de rattachement
        ///@return valeur du champ private_dDateDebRatt, "" si vide 
        ///</summary>
        public string dDateDebRatt
        {
            get { return private_dDateDebRatt; }
            set
            {
                if (value == null || value == "")
                {
                    value = "";
                }
                if (value != private_dDateDebRatt)
                {
                    // An empty date is allowed; any other value must be a valid date in
                    // year-month-day form, otherwise an exception is thrown and the old value is
                    // kept.
                    if (value != null && value != "" && !BRIDATODate.DateValide(value, BRIDATODate.Format.FORMAT_AAAAMMJJ))
                    {
                        throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
                    }
                    private_dDateDebRatt = value;
                    AjouteHistoriqueModification("private_dDateDebRatt");
                }
            }
        }

        ///<summary>	 recuperation  de la valeur pour la date de fin de rattachement
        ///@return valeur du champ private_dDateFinRatt, "" si vide 
        ///</summary>
        public string dDateFinRatt
        {
            get { return private_dDateFinRatt; }
            set
            {
                if (value == null || value == "")
                {
                    value = "";
                }
                if (value != private_dDateFinRatt)
                {
                    // An empty date is allowed; any other value must be a valid date in
                    // year-month-day form, otherwise an exception is thrown and the old value is
                    // kept.
                    if (value != null && value != "" && !BRIDATODate.DateValide(value, BRIDATODate.Format.FORMAT_AAAAMMJJ))
                    {
                        throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
                    }
                    private_dDateFinRatt = value;
                    AjouteHistoriqueModification("private_dDateFinRatt");
                }
            }
        }

        ///<summary>	 recuperation  de la valeur pour le montant calculé
        ///@return valeur du champ private_rPasutilise1, 0 si vide 
        ///</summary>
        public double rPasutilise1
        {
            get { return private_rPasutilise1; }
            set
            {
                if (value != private_rPasutilise1)
                {
                    private_rPasutilise1 = value;
                    AjouteHistoriqueModification("private_rPasutilise1");
                }
            }
        }

        ///<summary>	 recuperation  de la valeur pour le montant saisi
        ///@return valeur du champ private_rPasutilise2, null si vide 
        ///</summary>
        public double? rPasutilise2
        {
            get { return private_rPasutilise2; }
            set
            {
                if (value != private_rPasutilise2)
                {
                    private_rPasutilise2 = value;
                    AjouteHistoriqueModification("private_rPasutilise2");
                }
            }
        }

        ///<summary>	 recuperation  de la valeur pour l'id de la DSN
        ///@return valeur du champ private_idOlddsn, 0 si vide 
        ///</summary>
        public long idOlddsn
        {
            get { return private_idOlddsn;}
            set
            {
                if (value != private_idOlddsn)
                {
                    private_idOlddsn = value;
                    AjouteHistoriqueModification("private_idOlddsn");
                }
            }
        }

        ///<summary>	 recuperation  de la valeur pour le type
        ///@return valeur du champ private_sType, "" si vide 
        ///</summary>
        public string sType
        {
            get { return private_sType; }
            set
            {
                if (value == null || value == "")
                {
                    value = "";
                }
                if (value != private_sType)
                {
                    // Only the first character is kept, matching the one-character column.
                    if (value != null && value.Length > 1)
                    {
                        value = value.Substring(0, 1);
                    }
                    private_sType = value;
                    AjouteHistoriqueModification("private_sType");
                }
            }
        }

        ///<summary>	 recuperation  de la valeur pour le libelle du bordereau
        ///@return valeur du champ private_sLib, "" si vide 
        ///</summary>
        public string sLib
        {
            get { return private_sLib; }
            set
            {
                if (value == null || value == "")
                {
                    value = "";
                }
                if (value != private_sLib)
                {
                    // Values longer than 100 characters are cut to the column size.
                    if (value != null && value.Length > 100)
                    {
                        value = value.Substring(0, 100);
                    }
                    private_sLib = value;
                    AjouteHistoriqueModification("private_sLib");
                }
            }
        }

        ///<summary>	 recuperation  de la valeur pour l'Id de la déclaration de contrat de caisse
        ///@return valeur du champ private_idDcc, 0 si vide 
        ///</summary>
        public long idDcc
        {
            get { return private_idDcc; }
            set
            {
                if (value != private_idDcc)
                {
                    private_idDcc = value;
                    AjouteHistoriqueModification("private_idDcc");
                }
            }
        }

        public string sIdCrmReg
        {
            get { return private_sIdCrmReg; }
            set
            {
                if (value == null || value == "")
                {
                    value = "";
                }
                if (value != private_sIdCrmReg)
                {
                    // Values longer than 18 characters are cut, so two identifiers that differ
                    // only after the 18th character end up equal and match the same record by
                    // index.
                    if (value != null && value.Length > 18)
                    {
                        value = value.Substring(0, 18);
                    }
                    private_sIdCrmReg = value;
                    AjouteHistoriqueModification("private_sIdCrmReg");
                }
            }
        }
    }
}
