using System;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace SoltaZa.Contexte.Dossier
{
    /// <summary>
    /// BASE_ASSUJ_RETRAITE_A_TORT
    /// </summary>		
    [BRIDATO.SQL.BRIDATOAttributTableBdd("BASE_ASSUJ_RETRAITE_A_TORT", false, false)]
    public class BRIDATOEnrBase_assuj_retraite_a_tort : BRIDATO.SQL.BRIDATOEnr
    {
        /*************************** Variables Privées *******************************/
		#region Variables privées

		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("BART_ID", true, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.BRIDATONe, true, false, 33, 0)]
		private long private_idId;
		
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("PART_ID", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.BRIDATONe, true, false, 33, 0)]
		private long private_idPart;
		
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("BART_R_MONTANT", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.BRIDATONe, true, false, 33, 0)]
		private double private_rMontant;
		
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("BART_CODE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.BRIDATONe, true, false, 33, 2)]
		private string private_sCode = "";
		
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("BART_DATE_DEB_RATT", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.BRIDATONe, true, false, 33, 8)]
		private string private_dDateDebRatt = "";
		
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("BART_DATE_FIN_RATT", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.BRIDATONe, true, false, 33, 8)]
		private string private_dDateFinRatt = "";
		
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("BART_NUMERO_CONTRAT_RATT", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.BRINORELConst.BRIDATONe, true, false, 33, 20)]
		private string private_sNumeroContratRatt = "";
		#endregion

        /******************** Constructeur(s), Destructeur(s) ***********************/
		#region Constructeur(s)\Destructeur(s)
        /// <summary>
        /// Constructeur
        /// </summary>
        public BRIDATOEnrBase_assuj_retraite_a_tort()
            : base()
        {
        }
		#endregion

        /**************************** Méthodes ******************************/

        /// <summary>
        /// Donne le type de la BRIDATOTable correspondante
        /// </summary>
        /// <returns>Type</returns>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableBase_assuj_retraite_a_tort);
        }

        /// <summary>
        /// ToString
        /// </summary>
        /// <returns>Chaine</returns>
        public override string ToString()
        {
            return private_idId.ToString();
        }

        /************************** Accesseurs ******************************/

		/// <summary>
        /// Accesseurs sur private_idId
		/// </summary>
		public long idId
		{
			get
			{
				return this.private_idId;
			}
			set
			{
                // Si differences
				if (value != this.private_idId)
				{
					this.private_idId = value;
					this.AjouteHistoriqueModification("private_idId");
				}
			}
		}


		/// <summary>
        /// Accesseurs sur private_idPart
		/// </summary>
		public long idPart
		{
			get
			{
				return this.private_idPart;
			}
			set
			{
                // Si differences
				if (value != this.private_idPart)
				{
					this.private_idPart = value;
					this.AjouteHistoriqueModification("private_idPart");
				}
			}
		}


		/// <summary>
        /// Accesseurs sur private_sCode
		/// </summary>
		public string sCode
		{
			get
			{
				return this.private_sCode;
			}
			set
			{
                if (String.IsNullOrEmpty(value)) { value = ""; }

                // Si differences
				if (value != this.private_sCode)
				{

                    if (!String.IsNullOrEmpty(value) && value.Length > 2) { value = value.Substring(0, 2); }

					this.private_sCode = value;
					this.AjouteHistoriqueModification("private_sCode");
				}
			}
		}


		/// <summary>
        /// Accesseurs sur private_dDateDebRatt
		/// </summary>
		public string dDateDebRatt
		{
			get
			{
				return this.private_dDateDebRatt;
			}
			set
			{
                if (String.IsNullOrEmpty(value)) { value = ""; }

                // Si differences
				if (value != this.private_dDateDebRatt)
				{
                    // Contrôle de validité de date
                    if (!String.IsNullOrEmpty(value) && !BRIDATODate.DateValide(value, BRIDATODate.Format.AAAAMMJJ))
				    {
					  throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
				    }

					this.private_dDateDebRatt = value;
					this.AjouteHistoriqueModification("private_dDateDebRatt");
				}
			}
		}


		/// <summary>
        /// Accesseurs sur private_dDateFinRatt
		/// </summary>
		public string dDateFinRatt
		{
			get
			{
				return this.private_dDateFinRatt;
			}
			set
			{
                if (String.IsNullOrEmpty(value)) { value = ""; }

                // Si differences
				if (value != this.private_dDateFinRatt)
				{
                    // Contrôle de validité de date
                    if (!String.IsNullOrEmpty(value) && !BRIDATODate.DateValide(value, BRIDATODate.Format.AAAAMMJJ))
				    {
					  throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
				    }

					this.private_dDateFinRatt = value;
					this.AjouteHistoriqueModification("private_dDateFinRatt");
				}
			}
		}


		/// <summary>
        /// Accesseurs sur private_rMontant
		/// </summary>
		public double rMontant
		{
			get
			{
				return this.private_rMontant;
			}
			set
			{
                // Si differences
				if (value != this.private_rMontant)
				{
					this.private_rMontant = value;
					this.AjouteHistoriqueModification("private_rMontant");
				}
			}
		}


		/// <summary>
        /// Accesseurs sur private_sNumeroContratRatt
		/// </summary>
		public string sNumeroContratRatt
		{
			get
			{
				return this.private_sNumeroContratRatt;
			}
			set
			{
                if (String.IsNullOrEmpty(value)) { value = ""; }

                // Si differences
				if (value != this.private_sNumeroContratRatt)
				{

                    if (!String.IsNullOrEmpty(value) && value.Length > 20) { value = value.Substring(0, 20); }

					this.private_sNumeroContratRatt = value;
					this.AjouteHistoriqueModification("private_sNumeroContratRatt");
				}
			}
		}



    }
}
