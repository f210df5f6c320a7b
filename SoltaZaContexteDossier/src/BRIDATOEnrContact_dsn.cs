/*
 * Maps one CONTACT_DSN row onto typed properties, each backed by a private field that carries its
 * column attribute. A setter stores a value only when it differs from the current one, then calls
 * AjouteHistoriqueModification with the field's name, so assigning an unchanged value logs
 * nothing. The string setters also turn null into "" and cut the value to the column length before
 * storing it.
 */
using System;
using BRIDATO.SQL;

namespace SoltaZa.Contexte.Dossier
{
	[BRIDATOAttributTableBdd("CONTACT_DSN", false)]
	public class BRIDATOEnrContact_dsn:BRIDATOEnr
	{
		public BRIDATOEnrContact_dsn():base()
		{
			}
		/// <summary>
		/// Links this record type to BRIDATOTableContact_dsn, whose getTypeEnregistrement returns
		/// this type in turn.
		/// </summary>
		public override Type getTypeBRIDATOTable()
		{
			return typeof(BRIDATOTableContact_dsn);
		}

		public override string ToString()
		{
			return private_idId.ToString();
		}


		[BRIDATOAttributRubriqueBdd("CD_ID", true, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 4)]
		private long private_idId;
		public long idId
		{
			get
			{
				return private_idId;
			}
			set
			{
				if (value != private_idId)
				{
					private_idId = value;
					AjouteHistoriqueModification("private_idId");
				}
			}
		}

		/// <summary>
		/// In each string attribute, the last argument equals the length its setter cuts to: 80,
		/// 20, 100 and 2.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("CD_NOM", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 4, 80)]
		private string private_sNom = "";
		public string sNom
		{
			get
			{
				return private_sNom;
			}
			set
			{
				// Null and "" are treated alike, so assigning null over a stored "" logs nothing.
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sNom)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 80)
						value = value.Substring(0, 80);
					private_sNom = value;
					AjouteHistoriqueModification("private_sNom");
				}
			}
		}

		[BRIDATOAttributRubriqueBdd("CD_TEL", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 4, 20)]
		private string private_sTel = "";
		public string sTel
		{
			get
			{
				return private_sTel;
			}
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sTel)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 20)
						value = value.Substring(0, 20);
					private_sTel = value;
					AjouteHistoriqueModification("private_sTel");
				}
			}
		}

		[BRIDATOAttributRubriqueBdd("CD_MAIL", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 4, 100)]
		private string private_sMail = "";
		public string sMail
		{
			get
			{
				return private_sMail;
			}
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sMail)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 100)
						value = value.Substring(0, 100);
					private_sMail = value;
					AjouteHistoriqueModification("private_sMail");
				}
			}
		}

		[BRIDATOAttributRubriqueBdd("CD_TYPE", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 4, 2)]
		private string private_sType = "";
		public string sType
		{
			get
			{
				return private_sType;
			}
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				// The comparison runs before the cut, so with "AB" stored, assigning "ABC" passes
				// this test, is cut back to "AB" and is still logged as a modification.
				if (value != private_sType)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 2)
						value = value.Substring(0, 2);
					private_sType = value;
					AjouteHistoriqueModification("private_sType");
				}
			}
		}

		[BRIDATOAttributRubriqueBdd("DSN_ID", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 10)]
		private long private_idDsn;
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
					AjouteHistoriqueModification("private_idDsn");
				}
			}
		}
	}
}
