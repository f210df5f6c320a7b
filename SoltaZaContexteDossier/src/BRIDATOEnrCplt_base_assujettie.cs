/*
 * Maps a row of CPLT_BASE_ASSUJETTIE onto a record object whose setters call
 * AjouteHistoriqueModification only when an assignment changes the stored value. The string
 * properties sType and sIdCrmReg turn null into "" and are cut to 2 and 18 characters.
 * rMontantSaisi is nullable, so "no value" stays distinct from 0. BRIDATOTableCplt_base_assujettie
 * reads and writes these properties when it converts records to and from CpltBaseAssujettie
 * entities.
 */
using System;
using BRIDATO.SQL;
using SoltaZa.Entites.Dossier;

namespace SoltaZa.Contexte.Dossier
{
	[BRIDATOAttributTableBdd("CPLT_BASE_ASSUJETTIE", false, false)]
	public class BRIDATOEnrCplt_base_assujettie : BRIDATOEnr
	{
		#region Gestion des variables privées
		
		/// <summary>
		/// Copied to and from CpltBaseAssujettie.Id. The table class sorts records by this value
		/// and filters on it when deleting by id.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("CBA_ID", true)]
		private long private_idId;
		
		[BRIDATOAttributRubriqueBdd("CBA_TYPE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUNE, true, false, 4, 2)]
		private string private_sType = "";
		
		[BRIDATOAttributRubriqueBdd("CBA_R_MONTANT_CALC", false)]
		private double private_rMontantCalc;
		
		/// <summary>
		/// The table class filters on this value in SelectEnrsParBaseAssujettieId and
		/// DeleteParBaseAssujettieId. Together with sType and sIdCrmReg it forms the lookup key.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("BA_ID", false)]
		private long private_idBa;
		
		/// <summary>
		/// The table class stores null here when the entered amount equals the calculated amount.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("CBA_R_MONTANT_SAISI", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NULL, true, true, 4, 0)]
		private double? private_rMontantSaisi;
		
		[BRIDATOAttributRubriqueBdd("CBA_B_EXCLURE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUNE, true, false, 12, 0)]
		private bool private_bExclure;
		
		[BRIDATOAttributRubriqueBdd("CBA_ID_CRM_REG", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUNE, true, false, 37, 18)]
		private string private_sIdCrmReg = "";
		
		#endregion
		
		#region constructeurs
		public BRIDATOEnrCplt_base_assujettie()
		: base()
		{
		}
		#endregion

		#region Implémentation BRIDATOEnr
		/// <summary>
		/// Links this record type to BRIDATOTableCplt_base_assujettie, which handles loading,
		/// saving and conversion.
		/// </summary>
		public override Type getTypeBRIDATOTable()
		{
			return typeof(BRIDATOTableCplt_base_assujettie);
		}
		
		/// <summary>
		/// Prints the id; a new record prints "0".
		/// </summary>
		public override string ToString()
		{
			return private_idId.ToString();
		}
		#endregion
		
		#region Gestion des variables Enregistrements
		public long idId
		{
			get
			{
				return this.private_idId;
			}
			set
			{
				if (value != this.private_idId)
				{
					this.private_idId = value;
					this.AjouteHistoriqueModification("private_idId");
				}
			}
		}
		public string sType
		{
			get
			{
				return this.private_sType;
			}
			set
			{
				// Storing "" instead of null lets the table class match records against (TypeCba
				// ?? "") and (IdCrmReg ?? "").
				if (string.IsNullOrEmpty(value))
				{
					value = "";
				}
				// The comparison runs before the cut. If the field holds "AB" and "ABC" is
				// assigned, "AB" is stored again but a history entry is still added.
				if (value != this.private_sType) 
				{
					if(!string.IsNullOrEmpty(value))
					{
						if(value.Length>2)
						{
							value = value.Substring(0, 2);
						}
					}
					this.private_sType = value;
					this.AjouteHistoriqueModification("private_sType");
				}
			}
		}
		public double rMontantCalc
		{
			get
			{
				return this.private_rMontantCalc;
			}
			set
			{
				if (value != this.private_rMontantCalc)
				{
					this.private_rMontantCalc = value;
					this.AjouteHistoriqueModification("private_rMontantCalc");
				}
			}
		}
		public long idBa
		{
			get
			{
				return this.private_idBa;
			}
			set
			{
				if (value != this.private_idBa)
				{
					this.private_idBa = value;
					this.AjouteHistoriqueModification("private_idBa");
				}
			}
		}
		public double? rMontantSaisi
		{
			get
			{
				return this.private_rMontantSaisi;
			}
			set
			{
				// Null and any number count as different, so clearing the amount to null is
				// logged.
				if (value != this.private_rMontantSaisi)
				{
					this.private_rMontantSaisi = value;
					this.AjouteHistoriqueModification("private_rMontantSaisi");
				}
			}
		}
		public bool bExclure
		{
			get
			{
				return this.private_bExclure;
			}
			set
			{
				if (value != this.private_bExclure)
				{
					this.private_bExclure = value;
					this.AjouteHistoriqueModification("private_bExclure");
				}
			}
		}
		public string sIdCrmReg
		{
			get
			{
				return this.private_sIdCrmReg;
			}
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					value = "";
				}
				if (value != this.private_sIdCrmReg) 
				{
					if(!string.IsNullOrEmpty(value))
					{
						if(value.Length>18)
						{
							value = value.Substring(0, 18);
						}
					}
					this.private_sIdCrmReg = value;
					this.AjouteHistoriqueModification("private_sIdCrmReg");
				}
			}
		}
		#endregion

	}
}
