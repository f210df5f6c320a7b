using System;
using BRIDATO.SQL;
using BRIDATO.Util;
using static BRIDATO.SQL.BRIDATOAttributRubriqueBdd;

namespace SoltaZa.Contexte.Dossier
{
	/// <summary>
	/// Enregistrement de la table BASE_ASSUJETTIE
	/// </summary>
	[BRIDATOAttributTableBdd("BASE_ASSUJETTIE", hasIdLocal: false)]
	public class BRIDATOEnrBase_assujettie : BRIDATOEnr
	{
		/// <inheritdoc />
		public BRIDATOEnrBase_assujettie() { }
	
		
		/// <inheritdoc />
		public override Type getTypeBRIDATOTable()
		{
			return typeof(BRIDATOTableBase_assujettie);
		}
	
		/// <inheritdoc />
		public override string ToString()
		{
			// Shows only the primary key.
			return private_idId.ToString();
		}
		
		
		
		
		/// <summary>
		/// Champ idId de la table. Clé primaire.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("BA_ID", estCle: true, estLectureSeule: true)]
		private long private_idId;
		
		/// <summary>
		/// Champ idId de la table. Clé primaire.
		/// </summary>
		public long idId
		{
			get => private_idId;
			set
			{
			    // Only a real change is recorded in the modification history, so setting the same
			    // value again leaves the record unchanged.
			    if (value != private_idId)
			    {
				private_idId = value;
				AjouteHistoriqueModification(nameof(private_idId));
			    }
			}
		}
		
		
		/// <summary>
		/// Champ sCode de la table
		/// </summary>
		[BRIDATOAttributRubriqueBdd("BA_CODE", longueurMax: 2)] 
		
		
		private string private_sCode = "";
		
		/// <summary>
		/// Champ sCode de la table
		/// </summary>
		public string sCode
		{
			get => private_sCode;
			set
			{
			    // Null is normalized to an empty string, so the field is never null and
			    // comparisons stay consistent.
			    if (String.IsNullOrEmpty(value))
			    {
				value = "";
			    }
			    if (value != private_sCode)
			    {
				// Cut to the 2-character column width, not rejected; "ABC" is stored as "AB".
				if (!String.IsNullOrEmpty(value) && value.Length > 2)
				{
					value = value.Substring(0, 2);
				}	 
				private_sCode = value;
				AjouteHistoriqueModification(nameof(private_sCode));
			    }
			}
		}
		
		/// <summary>
		/// Champ dDateDebRatt de la table
		/// </summary>
		[BRIDATOAttributRubriqueBdd("BA_DATE_DEB_RATT", lectureSeuleSiEnCache: false, longueurMax: 8)] 
		private string private_dDateDebRatt = "";
		
		/// <summary>
		/// Champ dDateDebRatt de la table
		/// </summary>
		/// <exception cref="BRIDATOEnrExceptionDateInvalide">Date invalide</exception>
		public string dDateDebRatt
		{
			get => private_dDateDebRatt;
			set
			{
			    if (String.IsNullOrEmpty(value))
			    {
				value = "";
			    }
			    if (value != private_dDateDebRatt)
			    {
				// An empty string is allowed and means no date; any other value must be a valid
				// AAAAMMJJ date, for example "20240131", or the setter throws and the field keeps
				// its previous value.
				if (!String.IsNullOrEmpty(value) && !BRIDATODate.DateValide(value, BRIDATODate.Format.AAAAMMJJ))
				{
					throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
				}
				private_dDateDebRatt = value;
				AjouteHistoriqueModification(nameof(private_dDateDebRatt));
			    }
			}
		}
		/// <summary>
		/// Champ dDateFinRatt de la table
		/// </summary>
		[BRIDATOAttributRubriqueBdd("BA_DATE_FIN_RATT", lectureSeuleSiEnCache: false, longueurMax: 8)] 
		private string private_dDateFinRatt = "";
		
		/// <summary>
		/// Champ dDateFinRatt de la table
		/// </summary>
		/// <exception cref="BRIDATOEnrExceptionDateInvalide">Date invalide</exception>
		public string dDateFinRatt
		{
			get => private_dDateFinRatt;
			set
			{
			    if (String.IsNullOrEmpty(value))
			    {
				value = "";
			    }
			    if (value != private_dDateFinRatt)
			    {
				// Same rule as the start date: empty, or a valid AAAAMMJJ date.
				if (!String.IsNullOrEmpty(value) && !BRIDATODate.DateValide(value, BRIDATODate.Format.AAAAMMJJ))
				{
					throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
				}
				private_dDateFinRatt = value;
				AjouteHistoriqueModification(nameof(private_dDateFinRatt));
			    }
			}
		}
		/// <summary>
		/// Champ rMontantCalc de la table
		/// </summary>
		[BRIDATOAttributRubriqueBdd("BA_R_MONTANT_CALC")] 
		
		
		private double private_rMontantCalc;
		
		/// <summary>
		/// Champ rMontantCalc de la table
		/// </summary>
		public double rMontantCalc
		{
			get => private_rMontantCalc;
			set
			{
			    if (value != private_rMontantCalc)
			    {
				private_rMontantCalc = value;
				AjouteHistoriqueModification(nameof(private_rMontantCalc));
			    }
			}
		}
		/// <summary>
		/// Champ idVer de la table
		/// </summary>
		[BRIDATOAttributRubriqueBdd("VER_ID")] 
		
		
		private long private_idVer;
		
		/// <summary>
		/// Champ idVer de la table
		/// </summary>
		public long idVer
		{
			get => private_idVer;
			set
			{
			    if (value != private_idVer)
			    {
				private_idVer = value;
				AjouteHistoriqueModification(nameof(private_idVer));
			    }
			}
		}
		/// <summary>
		/// Champ rMontantSaisi de la table
		/// </summary>
		[BRIDATOAttributRubriqueBdd("BA_R_MONTANT_SAISI", valeursNullesAutorisees: true)] 
		
		
		private double? private_rMontantSaisi;
		
		/// <summary>
		/// Champ rMontantSaisi de la table
		/// </summary>
		public double? rMontantSaisi
		{
			get => private_rMontantSaisi;
			set
			{
			    // Null is a valid value here; the column allows nulls and null means no typed
			    // amount.
			    if (value != private_rMontantSaisi)
			    {
				private_rMontantSaisi = value;
				AjouteHistoriqueModification(nameof(private_rMontantSaisi));
			    }
			}
		}
		/// <summary>
		/// Champ idAp de la table
		/// </summary>
		[BRIDATOAttributRubriqueBdd("AP_ID")] 
		
		
		private long private_idAp;
		
		/// <summary>
		/// Champ idAp de la table
		/// </summary>
		public long idAp
		{
			get => private_idAp;
			set
			{
			    if (value != private_idAp)
			    {
				private_idAp = value;
				AjouteHistoriqueModification(nameof(private_idAp));
			    }
			}
		}
		/// <summary>
		/// Champ bExclure de la table
		/// </summary>
		[BRIDATOAttributRubriqueBdd("BA_B_EXCLURE")] 
		
		
		private bool private_bExclure;
		
		/// <summary>
		/// Champ bExclure de la table
		/// </summary>
		public bool bExclure
		{
			get => private_bExclure;
			set
			{
			    if (value != private_bExclure)
			    {
				private_bExclure = value;
				AjouteHistoriqueModification(nameof(private_bExclure));
			    }
			}
		}
		
	
		/// <summary>
		/// Champ sIdCrmReg de la table
		/// </summary>
		[BRIDATOAttributRubriqueBdd("BA_ID_CRM_REG", longueurMax: 18)] 
		
		
		private string private_sIdCrmReg = "";
		
		/// <summary>
		/// Champ sIdCrmReg de la table
		/// </summary>
		public string sIdCrmReg
		{
			get => private_sIdCrmReg;
			set
			{
			    if (String.IsNullOrEmpty(value))
			    {
				value = "";
			    }
			    if (value != private_sIdCrmReg)
			    {
				// Cut to the 18-character column width rather than rejected.
				if (!String.IsNullOrEmpty(value) && value.Length > 18)
				{
					value = value.Substring(0, 18);
				}	 
				private_sIdCrmReg = value;
				AjouteHistoriqueModification(nameof(private_sIdCrmReg));
			    }
			}
		}
	}
}
