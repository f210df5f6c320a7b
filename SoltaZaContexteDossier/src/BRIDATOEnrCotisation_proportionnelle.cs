/*
 * Maps one row of the COTISATION_PROPORTIONNELLE table onto a record object: each private field
 * carries a BRIDATOAttributRubriqueBdd attribute naming its column, and a public property wraps
 * that field. Every setter compares the new value with the stored one. Only when they differ does
 * it store the value and pass the private field's name to AjouteHistoriqueModification, so
 * assigning an equal value adds no modification entry. The four string setters turn null into an
 * empty string and cut the text to a fixed length before storing it. The record names its table
 * class through getTypeBRIDATOTable.
 */
using System;
using BRIDATO.SQL;
using SoltaZa.Entites.Dossier;

namespace SoltaZa.Contexte.Dossier
{
	[BRIDATOAttributTableBdd("COTISATION_PROPORTIONNELLE", false, false)]
	public class BRIDATOEnrCotisation_proportionnelle : BRIDATOEnr
	{
		#region Gestion des variables privées
		
		/// <summary>
		/// This is the only field whose attribute has true as its second argument. ToString prints
		/// this value.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("CP_ID", true)]
		private long private_idId;
		
		[BRIDATOAttributRubriqueBdd("CP_CODE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUNE, true, false, 4, 3)]
		private string private_sCode = "";
		
		[BRIDATOAttributRubriqueBdd("CP_ID_OPS", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUNE, true, false, 4, 14)]
		private string private_sIdOps = "";
		
		[BRIDATOAttributRubriqueBdd("CP_R_ASS_MONTANT_CALC", false)]
		private double private_rAssMontantCalc;
		
		[BRIDATOAttributRubriqueBdd("CP_R_COT_MONTANT_CALC", false)]
		private double private_rCotMontantCalc;
		
		[BRIDATOAttributRubriqueBdd("BA_ID", false)]
		private long private_idBa;
		
		/// <summary>
		/// This field and the other nullable amounts and rates keep "no value" (null) apart from 0.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("CP_R_ASS_MONTANT_SAISI", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NULL, true, true, 4, 0)]
		private double? private_rAssMontantSaisi;
		
		[BRIDATOAttributRubriqueBdd("CP_R_COT_MONTANT_SAISI", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NULL, true, true, 4, 0)]
		private double? private_rCotMontantSaisi;
		
		[BRIDATOAttributRubriqueBdd("CP_INSEE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUNE, true, false, 4, 5)]
		private string private_sInsee = "";
		
		[BRIDATOAttributRubriqueBdd("DCC_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUNE, true, false, 10, 0)]
		private long private_idDcc;
		
		[BRIDATOAttributRubriqueBdd("CP_B_EXCLURE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUNE, true, false, 12, 0)]
		private bool private_bExclure;
		
		[BRIDATOAttributRubriqueBdd("CP_ID_CRM_REG", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUNE, true, false, 37, 18)]
		private string private_sIdCrmReg = "";
		
		[BRIDATOAttributRubriqueBdd("CP_R_TX_COT_CALC", false, BRIDATOAttributRubriqueBdd.BRINORELConst.AUCUNE, true, false, 37, 0)]
		private double private_rTxCotCalc;
		
		[BRIDATOAttributRubriqueBdd("CP_R_TX_COT_SAISI", false, BRIDATOAttributRubriqueBdd.BRINORELConst.NULL, true, true, 37, 0)]
		private double? private_rTxCotSaisi;
		
		#endregion
		
		#region constructeurs
		public BRIDATOEnrCotisation_proportionnelle()
		: base()
		{
		}
		#endregion

		#region Implémentation BRIDATOEnr
		/// <summary>
		/// Returns the table class that is paired with this record type.
		/// </summary>
		public override Type getTypeBRIDATOTable()
		{
			return typeof(BRIDATOTableCotisation_proportionnelle);
		}
		
		/// <summary>
		/// A record built by the parameterless constructor prints "0" here until idId is set,
		/// because a long field defaults to 0.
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
		public string sCode
		{
			get
			{
				return this.private_sCode;
			}
			set
			{
				// Null is turned into "" before the comparison, so the field never holds null. If
				// the field is "" and null is assigned, nothing changes and no history entry is
				// added.
				if (string.IsNullOrEmpty(value))
				{
					value = "";
				}
				// The comparison runs on the uncut value. If the field holds "ABC" and "ABCD" is
				// assigned, the values differ, the new one is cut back to "ABC" and stored, and a
				// history entry is still added even though the stored text is the same.
				if (value != this.private_sCode) 
				{
					if(!string.IsNullOrEmpty(value))
					{
						// Cuts the code to 3 characters, the same number as the last argument of
						// the field's attribute.
						if(value.Length>3)
						{
							value = value.Substring(0, 3);
						}
					}
					this.private_sCode = value;
					this.AjouteHistoriqueModification("private_sCode");
				}
			}
		}
		public string sIdOps
		{
			get
			{
				return this.private_sIdOps;
			}
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					value = "";
				}
				if (value != this.private_sIdOps) 
				{
					if(!string.IsNullOrEmpty(value))
					{
						if(value.Length>14)
						{
							// The cut length here is 14, again matching the attribute's last
							// argument.
							value = value.Substring(0, 14);
						}
					}
					this.private_sIdOps = value;
					this.AjouteHistoriqueModification("private_sIdOps");
				}
			}
		}
		public double rAssMontantCalc
		{
			get
			{
				return this.private_rAssMontantCalc;
			}
			set
			{
				if (value != this.private_rAssMontantCalc)
				{
					this.private_rAssMontantCalc = value;
					this.AjouteHistoriqueModification("private_rAssMontantCalc");
				}
			}
		}
		public double rCotMontantCalc
		{
			get
			{
				return this.private_rCotMontantCalc;
			}
			set
			{
				if (value != this.private_rCotMontantCalc)
				{
					this.private_rCotMontantCalc = value;
					this.AjouteHistoriqueModification("private_rCotMontantCalc");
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
		public double? rAssMontantSaisi
		{
			get
			{
				return this.private_rAssMontantSaisi;
			}
			set
			{
				// The lifted != operator treats null and 0 as different, so a change from null to
				// 0 or from 0 to null is stored and logged.
				if (value != this.private_rAssMontantSaisi)
				{
					this.private_rAssMontantSaisi = value;
					this.AjouteHistoriqueModification("private_rAssMontantSaisi");
				}
			}
		}
		public double? rCotMontantSaisi
		{
			get
			{
				return this.private_rCotMontantSaisi;
			}
			set
			{
				if (value != this.private_rCotMontantSaisi)
				{
					this.private_rCotMontantSaisi = value;
					this.AjouteHistoriqueModification("private_rCotMontantSaisi");
				}
			}
		}
		public string sInsee
		{
			get
			{
				return this.private_sInsee;
			}
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					value = "";
				}
				if (value != this.private_sInsee) 
				{
					if(!string.IsNullOrEmpty(value))
					{
						if(value.Length>5)
						{
							// Cuts to 5 characters, matching the attribute's last argument.
							value = value.Substring(0, 5);
						}
					}
					this.private_sInsee = value;
					this.AjouteHistoriqueModification("private_sInsee");
				}
			}
		}
		public long idDcc
		{
			get
			{
				return this.private_idDcc;
			}
			set
			{
				if (value != this.private_idDcc)
				{
					this.private_idDcc = value;
					this.AjouteHistoriqueModification("private_idDcc");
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
							// Cuts to 18 characters, matching the attribute's last argument.
							value = value.Substring(0, 18);
						}
					}
					this.private_sIdCrmReg = value;
					this.AjouteHistoriqueModification("private_sIdCrmReg");
				}
			}
		}
		public double rTxCotCalc
		{
			get
			{
				return this.private_rTxCotCalc;
			}
			set
			{
				if (value != this.private_rTxCotCalc)
				{
					this.private_rTxCotCalc = value;
					this.AjouteHistoriqueModification("private_rTxCotCalc");
				}
			}
		}
		public double? rTxCotSaisi
		{
			get
			{
				return this.private_rTxCotSaisi;
			}
			set
			{
				if (value != this.private_rTxCotSaisi)
				{
					this.private_rTxCotSaisi = value;
					this.AjouteHistoriqueModification("private_rTxCotSaisi");
				}
			}
		}
		#endregion

	}
}
