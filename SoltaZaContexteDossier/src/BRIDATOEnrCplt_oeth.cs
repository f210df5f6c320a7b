using System;
using BRIDATO.SQL;

namespace SoltaZa.Contexte.Dossier
{
	/// <summary>
	/// Concrete implementation of BRIDATOEnr record for table <see cref="BRIDATOTableCplt_oeth"/>.
	/// Database reflect of Entity CpltOeth for table CPLT_OETH.
	/// </summary>
	[BRIDATOAttributTableBdd("CPLT_OETH", false, false)]
	public class BRIDATOEnrCplt_oeth : BRIDATOEnr
	{
		/// <summary>
		/// Private value for public property <seealso cref="idId"/>. 
		/// </summary>
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("CO_ID", true, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 37, 0)]
		long private_idId;

		/// <summary>
		/// Private value for public property <seealso cref="idDsn"/>. 
		/// </summary>
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("DSN_ID", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 37, 0)]
		long private_idDsn;

		/// <summary>
		/// Private value for public property <seealso cref="sAccordOeth"/>. 
		/// </summary>
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("CO_ACCORD_OETH", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 37, 12)]
		string private_sAccordOeth = "";

		/// <summary>
		/// Private value for public property <seealso cref="sTypeBoeth"/>. 
		/// </summary>
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("CO_TYPE_BOETH", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 37, 2)]
		string private_sTypeBoeth = "";

		/// <summary>
		/// Private value for public property <seealso cref="rNbBoeth"/>. 
		/// </summary>
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("CO_R_NB_BOETH", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 37, 0)]
		double private_rNbBoeth;

		/// <summary>
		/// Private value for public property <seealso cref="iMilRattache"/>. 
		/// </summary>
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("CO_I_MIL_RATTACHE", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 37, 0)]
		int private_iMilRattache;


		/// <summary>
		/// BRIDATOEnregistrement constructor.
		/// </summary>
		public BRIDATOEnrCplt_oeth()
		{
		}


		/// <summary>
		/// Returns the type of table used for operation on database.
		/// </summary>
		/// <returns>Returns <see cref="BRIDATOTableCplt_oeth"/> type.</returns>
		public override Type getTypeBRIDATOTable()
		{
			// Ties this record type to its table class for database operations.
			return typeof(BRIDATOTableCplt_oeth);
		}


		/// <summary>
		/// Simple value for public property <seealso cref="ToString"/>.
		/// </summary>
		/// <returns>Return the value of the <see cref="private_idId"/> property as text.</returns>
		public override string ToString()
		{
			// Text form is the primary key alone, for example "42".
			return private_idId.ToString();
		}


		public long idId
		{
			get
			{
				return private_idId;
			}
			set
			{
				// A change is recorded only when the value really differs, so assigning the same
				// Id leaves the modification history untouched.
				if (value != private_idId)
				{
					private_idId = value;
					AjouteHistoriqueModification(nameof(private_idId));
				}
			}
		}

		public long idDsn
		{
			get
			{
				return private_idDsn;
			}
			set
			{
				if (value != private_idDsn)
				{
					private_idDsn = value;
					// The history entry names the backing field, not the property.
					AjouteHistoriqueModification(nameof(private_idDsn));
				}
			}
		}

		public string sAccordOeth
		{
			get
			{
				return private_sAccordOeth;
			}
			set
			{
				// Null and empty are both stored as "", so the field is never null.
				if (String.IsNullOrEmpty(value))
				{
					value = "";
				}

				if (value != private_sAccordOeth)
				{
					// A value longer than 12 characters is cut to its first 12. A 15-character
					// agreement keeps only 12.
					if (!String.IsNullOrEmpty(value) && value.Length > 12)
					{
						value = value.Substring(0, 12);
					}

					private_sAccordOeth = value;
					AjouteHistoriqueModification(nameof(private_sAccordOeth));
				}
			}
		}

		public string sTypeBoeth
		{
			get
			{
				return private_sTypeBoeth;
			}
			set
			{
				if (String.IsNullOrEmpty(value))
				{
					value = "";
				}

				if (value != private_sTypeBoeth)
				{
					// A value longer than 2 characters is cut to 2, so "ABC" is stored as "AB".
					if (!String.IsNullOrEmpty(value) && value.Length > 2)
					{
						value = value.Substring(0, 2);
					}

					private_sTypeBoeth = value;
					AjouteHistoriqueModification(nameof(private_sTypeBoeth));
				}
			}
		}

		public double rNbBoeth
		{
			get
			{
				return private_rNbBoeth;
			}
			set
			{
				// Exact double comparison: 1.5 then 1.5 records nothing, while any tiny difference
				// records a change.
				if (value != private_rNbBoeth)
				{
					private_rNbBoeth = value;
					AjouteHistoriqueModification(nameof(private_rNbBoeth));
				}
			}
		}

		public int iMilRattache
		{
			get
			{
				return private_iMilRattache;
			}
			set
			{
				if (value != private_iMilRattache)
				{
					private_iMilRattache = value;
					AjouteHistoriqueModification(nameof(private_iMilRattache));
				}
			}
		}
	}
}
