/*
 * Maps one row of the ANCIENNETE table onto typed fields through column attributes, and
 * getTypeBRIDATOTable links it to BRIDATOTableAnciennete. Each property setter stores its field
 * and passes the private field name to AjouteHistoriqueModification, but only when the value
 * changes. The two string setters also turn null into an empty string and cut the text to two
 * characters before storing it.
 */
using System;
using BRIDATO;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace SoltaZa.Contexte.Dossier
{
	[BRIDATOAttributTableBdd("ANCIENNETE", false, false)]
	public class BRIDATOEnrAnciennete : BRIDATOEnr
	{
		public BRIDATOEnrAnciennete() : base() {}

		public override Type getTypeBRIDATOTable() { return typeof(BRIDATOTableAnciennete);}

		/// <summary>
		/// Renders the record as its id alone, so an id of 42 gives "42".
		/// </summary>
		public override String ToString()
		{
			return private_idId.ToString();
		}
		/// <summary>
		/// Each attribute ties a private field to a column by name. The setters below report these
		/// private field names, not the property names, to AjouteHistoriqueModification.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("ANC_ID", true, BRIDATOAttributRubriqueBdd.BRINORELConst.BridatoV8_CONSTANTE_SQL_AUCUNE, true, false, 10, 0)]
		private long private_idId;
		[BRIDATOAttributRubriqueBdd("ANC_TYPE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.BridatoV8_CONSTANTE_SQL_AUCUNE, true, false, 10, 2)]
		private string private_sType = "";
		[BRIDATOAttributRubriqueBdd("ANC_UNITE", false, BRIDATOAttributRubriqueBdd.BRINORELConst.BridatoV8_CONSTANTE_SQL_AUCUNE, true, false, 10, 2)]
		private string private_sUnite = "";
		[BRIDATOAttributRubriqueBdd("ANC_I_VALEUR", false, BRIDATOAttributRubriqueBdd.BRINORELConst.BridatoV8_CONSTANTE_SQL_AUCUNE, true, false, 10, 0)]
		private int private_iValeur= 0;
		[BRIDATOAttributRubriqueBdd("DC_ID", false, BRIDATOAttributRubriqueBdd.BRINORELConst.BridatoV8_CONSTANTE_SQL_AUCUNE, true, false, 10, 0)]
		private long private_idDc= 0;



		public long idId
		{
			get
			{
				return private_idId;
			}
			set
			{
				// Assigning the value already held does nothing, so no modification entry is
				// logged for it.
				if(value != private_idId)
				{
					private_idId = value;
					AjouteHistoriqueModification("private_idId");

				}

			}

		}

		public string sType
		{
			get
			{
				return private_sType;
			}
			set
			{
				// Null is turned into an empty string before the comparison, so setting null when
				// the field already holds "" records nothing.
				if (String.IsNullOrEmpty(value)) value = "";
				if(value != private_sType)
				{

					// Pour les champs de type VARCHAR
					// On tronque la valeur pour être compatible avec la définition de la table
					if (!string.IsNullOrEmpty(value))
						if (value.Length > 2) value = value.Substring(0, 2);

					// The comparison ran on the text before it was cut. So assigning "ABC" when
					// "AB" is stored still logs a modification and stores "AB" again. The limit of
					// 2 is the same as the last argument of the ANC_TYPE attribute.
					private_sType = value;
					AjouteHistoriqueModification("private_sType");

				}

			}

		}

		public string sUnite
		{
			get
			{
				return private_sUnite;
			}
			set
			{
				if (String.IsNullOrEmpty(value)) value = "";
				if(value != private_sUnite)
				{

					// Pour les champs de type VARCHAR
					// On tronque la valeur pour être compatible avec la définition de la table
					if (!string.IsNullOrEmpty(value))
						if (value.Length > 2) value = value.Substring(0, 2);

					// Same rule as sType: text longer than two characters keeps its first two, and
					// 2 is also the last argument of the ANC_UNITE attribute.
					private_sUnite = value;
					AjouteHistoriqueModification("private_sUnite");

				}

			}

		}

		public int iValeur
		{
			get
			{
				return private_iValeur;
			}
			set
			{
				if(value != private_iValeur)
				{
					private_iValeur = value;
					AjouteHistoriqueModification("private_iValeur");

				}

			}

		}

		public long idDc
		{
			get
			{
				return private_idDc;
			}
			set
			{
				if(value != private_idDc)
				{
					private_idDc = value;
					AjouteHistoriqueModification("private_idDc");

				}

			}

		}

	}


}
