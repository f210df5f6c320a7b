using System;

using BRIDATO;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace SoltaZa.Contexte.Dossier
{
	/// <summary>
	/// Record mapped to the PRIME table; each setter records the changed field, and only when the
	/// value really changes.
	/// </summary>
	[BRIDATOAttributTableBdd("PRIME", false, false)]
	public class BRIDATOEnrPrime : BRIDATOEnr
	{
		public BRIDATOEnrPrime()
		{
		}  

		public override Type getTypeBRIDATOTable()
		{
			return typeof(BRIDATOTablePrime);
		}


        public override string ToString()
        {
            return this.idId.ToString();
        }


        /// <summary>
        /// <para>Renvoie ou définit la valeur du champ idId de la rubrique : PRI_ID.</para>
		/// <para>Ce champ est un index primaire.</para>
		/// <para>Nom de l'attribut interne du champ : "private_idId".</para>        
        /// </summary>
		[BRIDATOAttributRubriqueBdd("PRI_ID", true, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUN, true, false, 1, 0)]
        private System.Int64 private_idId;
        public System.Int64 idId
        {
            get 
            { 
            	return private_idId;            	
            }
            set
            {                                      
                if(value != private_idId)
                {                   
                    private_idId = value;
                    // The change history records only fields whose value differs, so assigning the
                    // same value leaves the row unmodified.
                    AjouteHistoriqueModification("private_idId");
                }           	 
            }
        }


        /// <summary>
        /// <para>Renvoie ou définit la valeur du champ sType de la rubrique : PRI_TYPE.</para>
		/// <para>Longueur max des données : 3</para>
		/// <para>Nom de l'attribut interne du champ : "private_sType".</para>        
        /// </summary>
		[BRIDATOAttributRubriqueBdd("PRI_TYPE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUN, true, false, 4, 3)]
        private System.String private_sType = "";
        public System.String sType
        {
            get 
            { 
            	return private_sType;            	
            }
            set
            {                               
				// Null and empty are both stored as an empty string, so a null never reaches the
				// database for this field.
				if(string.IsNullOrEmpty(value)) 
					value = ""; 
                if(value != private_sType)
                {                   
					// Longer values are cut to 3 characters, so a longer type silently becomes its
					// first 3 characters and can collide with another type.
					if (string.IsNullOrEmpty(value) == false && value.Length > 3)
						value = value.Substring(0, 3 );
                    private_sType = value;
                    AjouteHistoriqueModification("private_sType");
                }           	 
            }
        }


        /// <summary>
        /// <para>Renvoie ou définit la valeur du champ rMontantCalc de la rubrique : PRI_R_MONTANT_CALC.</para>
		/// <para>Nom de l'attribut interne du champ : "private_rMontantCalc".</para>        
        /// </summary>
		[BRIDATOAttributRubriqueBdd("PRI_R_MONTANT_CALC", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUN, true, false, 1, 0)]
        private double private_rMontantCalc;
        public double rMontantCalc
        {
            get 
            { 
            	return private_rMontantCalc;            	
            }
            set
            {                                   
                if(value != private_rMontantCalc)
                {                   
                    private_rMontantCalc = value;
                    AjouteHistoriqueModification("private_rMontantCalc");
                }           	 
            }
        }


        /// <summary>
        /// <para>Renvoie ou définit la valeur du champ dDateDebRatt de la rubrique : PRI_DATE_DEB_RATT.</para>
		/// <para>Longueur max des données : 8</para>
		/// <para>Nom de l'attribut interne du champ : "private_dDateDebRatt".</para>        
        /// </summary>
		[BRIDATOAttributRubriqueBdd("PRI_DATE_DEB_RATT", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUN, true, false, 4, 8)]
        private System.String private_dDateDebRatt = "";
        public System.String dDateDebRatt
        {
            get 
            { 
            	return private_dDateDebRatt;            	
            }
            set
            {                               
				if(string.IsNullOrEmpty(value)) 
					value = ""; 
                if(value != private_dDateDebRatt)
                {                   
					// An empty string clears the date; any other value must be a valid date in the
					// SQL format or the setter throws and keeps the old value.
					if (string.IsNullOrEmpty(value) == false && BRIDATO.Util.BRIDATODate.DateValide(value, BRIDATO.Util.BRIDATODate.Format.SQL)==false)
						throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");                    
                    private_dDateDebRatt = value;
                    AjouteHistoriqueModification("private_dDateDebRatt");
                }           	 
            }
        }


        /// <summary>
        /// <para>Renvoie ou définit la valeur du champ dDateFinRatt de la rubrique : PRI_DATE_FIN_RATT.</para>
		/// <para>Longueur max des données : 8</para>
		/// <para>Nom de l'attribut interne du champ : "private_dDateFinRatt".</para>        
        /// </summary>
		[BRIDATOAttributRubriqueBdd("PRI_DATE_FIN_RATT", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUN, true, false, 4, 8)]
        private System.String private_dDateFinRatt = "";
        public System.String dDateFinRatt
        {
            get 
            { 
            	return private_dDateFinRatt;            	
            }
            set
            {                               
				if(string.IsNullOrEmpty(value)) 
					value = ""; 
                if(value != private_dDateFinRatt)
                {                   
					// Same rule as the start date: empty is allowed, anything else must be a valid
					// SQL-format date.
					if (string.IsNullOrEmpty(value) == false && BRIDATO.Util.BRIDATODate.DateValide(value, BRIDATO.Util.BRIDATODate.Format.SQL)==false)
						throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");                    
                    private_dDateFinRatt = value;
                    AjouteHistoriqueModification("private_dDateFinRatt");
                }           	 
            }
        }


        /// <summary>
        /// <para>Renvoie ou définit la valeur du champ idVer de la rubrique : VER_ID.</para>
		/// <para>Nom de l'attribut interne du champ : "private_idVer".</para>        
        /// </summary>
		[BRIDATOAttributRubriqueBdd("VER_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUN, true, false, 1, 0)]
        private System.Int64 private_idVer;
        public System.Int64 idVer
        {
            get 
            { 
            	return private_idVer;            	
            }
            set
            {                                      
                if(value != private_idVer)
                {                   
                    private_idVer = value;
                    AjouteHistoriqueModification("private_idVer");
                }           	 
            }
        }


        /// <summary>
        /// <para>Renvoie ou définit la valeur du champ rMontantSaisi de la rubrique : PRI_R_MONTANT_SAISI.</para>
		/// <para>Champ non obligatoire (valeur NULL acceptée).</para>
		/// <para>Nom de l'attribut interne du champ : "private_rMontantSaisi".</para>        
        /// </summary>
		[BRIDATOAttributRubriqueBdd("PRI_R_MONTANT_SAISI", false, BRIDATOAttributRubriqueBdd.BRINORELConst.VALEUR_NULLE, true, true, 4, 0)]
        private System.Nullable<double> private_rMontantSaisi;
        public System.Nullable<double> rMontantSaisi
        {
            get 
            { 
            	return private_rMontantSaisi;            	
            }
            set
            {                                   
                // Comparing nullables treats null and null as equal, so a null stays unmodified;
                // null against a value counts as a change.
                if(value != private_rMontantSaisi)
                {                   
                    private_rMontantSaisi = value;
                    AjouteHistoriqueModification("private_rMontantSaisi");
                }           	 
            }
        }


        /// <summary>
        /// <para>Renvoie ou définit la valeur du champ dDateVersOrigine de la rubrique : PRI_DATE_VERS_ORIGINE.</para>
		/// <para>Longueur max des données : 8</para>
		/// <para>Nom de l'attribut interne du champ : "private_dDateVersOrigine".</para>        
        /// </summary>
		[BRIDATOAttributRubriqueBdd("PRI_DATE_VERS_ORIGINE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUN, true, false, 10, 8)]
        private System.String private_dDateVersOrigine = "";
        public System.String dDateVersOrigine
        {
            get 
            { 
            	return private_dDateVersOrigine;            	
            }
            set
            {                                      
				if(string.IsNullOrEmpty(value)) 
					value = ""; 
                if(value != private_dDateVersOrigine)
                {                   
					// Same rule as the other dates; the check comes before the assignment, so a
					// failed value is never stored.
					if (string.IsNullOrEmpty(value) == false && BRIDATO.Util.BRIDATODate.DateValide(value, BRIDATO.Util.BRIDATODate.Format.SQL)==false)
						throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");                    
                    private_dDateVersOrigine = value;
                    AjouteHistoriqueModification("private_dDateVersOrigine");
                }           	 
            }
        }


        /// <summary>
        /// <para>Renvoie ou définit la valeur du champ bExclure de la rubrique : PRI_B_EXCLURE.</para>
		/// <para>Nom de l'attribut interne du champ : "private_bExclure".</para>        
        /// </summary>
		[BRIDATOAttributRubriqueBdd("PRI_B_EXCLURE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUN, true, false, 12, 0)]
        private System.Boolean private_bExclure;
        public System.Boolean bExclure
        {
            get 
            { 
            	return private_bExclure;            	
            }
            set
            {                                   
                if(value != private_bExclure)
                {                   
                    private_bExclure = value;
                    AjouteHistoriqueModification("private_bExclure");
                }           	 
            }
        }


    }
}
