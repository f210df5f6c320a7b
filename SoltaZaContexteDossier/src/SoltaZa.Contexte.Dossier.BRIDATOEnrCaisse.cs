using System;
using BRIDATO.SQL;
using SoltaZa.Entites.Dossier;

namespace SoltaZa.Contexte.Dossier
{
	[BRIDATOAttributTableBdd("CAISSE")]
	public class BRIDATOEnrCaisse : BRIDATOEnr
	{
		[BRIDATOAttributRubriqueBdd("CAI_ID", true
			, FiltreEgaliteChaine: true
			, longueur: 10
			)]
		private long private_idId;

		/// <summary>
		/// Database column lengths. The setters below cut values to longueurMax characters.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("CAI_OPS_ID"
			, FiltreEgaliteChaine: true
			, longueur: 10
			, longueurMax: 14
			)]
		private string private_sOpsId = string.Empty;

		[BRIDATOAttributRubriqueBdd("CAI_TYPE"
			, FiltreEgaliteChaine: true
			, longueur: 10
			, longueurMax: 2
			)]
		private string private_sType = string.Empty;

		[BRIDATOAttributRubriqueBdd("CAI_LIBELLE"
			, FiltreEgaliteChaine: true
			, longueur: 10
			, longueurMax: 100
			)]
		private string private_sLibelle = string.Empty;

		[BRIDATOAttributRubriqueBdd("CAI_DELEGATAIRE"
			, FiltreEgaliteChaine: true
			, longueur: 16
			, longueurMax: 6
			)]
		private string private_sDelegataire = string.Empty;

		/// <summary>
		/// Constructeur obligatoire.
		/// </summary>
		public BRIDATOEnrCaisse()
		{
		}

		/// <summary>
		/// Retourne le type de BRIDATOEnregistrable associé à cet enregistrement.
		/// </summary>
		/// <returns>Type de BRIDATOEnregistrable associé à cet enregistrement.</returns>
		public override Type getTypeBRIDATOTable()
		{
			return typeof(BRIDATOTableCaisse);
		}

		/// <summary>
		/// Surcharge de la méthode standard ToString.
		/// </summary>
		/// <returns>La méthode rend le résultat du toString de la clé primaire.</returns>
		public override string ToString()
		{
			return private_idId.ToString();
		}

		/// <summary>
		/// Champs private_idId de la classe.
		/// </summary>
		public long idId
		{
			get { return private_idId; }
			set
			{
				if ( value != private_idId )
				{
					private_idId = value;
					AjouteHistoriqueModification( "private_idId" );
				}
			}
		}
		/// <summary>
		/// Champs sOpsId alias private_sOpsId de la classe.
		/// </summary>
		public string sOpsId
		{
			get { return private_sOpsId; }
			set
			{
				// Null is stored as an empty string, so readers never see null and null equals ""
				// for change tracking.
				if ( string.IsNullOrEmpty( value ) )
				{
					value = string.Empty;
				}
				// History is recorded only on a real change, so assigning the same value does not
				// mark the record as modified.
				if ( value != private_sOpsId )
				{
					// The value is cut after the comparison. For example, a 20-character value
					// becomes its first 14 characters. Setting the same long value again compares
					// unequal and records the change again.
					if ( ( !string.IsNullOrEmpty( value ) ) && ( value.Length > 14 ) )
					{
						value = value.Substring( 0, 14 );
					}
					private_sOpsId = value;
					AjouteHistoriqueModification( "private_sOpsId" );
				}
			}
		}
		/// <summary>
		/// Champs sType alias private_sType de la classe.
		/// </summary>
		public string sType
		{
			get { return private_sType; }
			set
			{
				if ( string.IsNullOrEmpty( value ) )
				{
					value = string.Empty;
				}
				if ( value != private_sType )
				{
					if ( ( !string.IsNullOrEmpty( value ) ) && ( value.Length > 2 ) )
					{
						value = value.Substring( 0, 2 );
					}
					private_sType = value;
					AjouteHistoriqueModification( "private_sType" );
				}
			}
		}
		/// <summary>
		/// Champs sLibelle alias private_sLibelle de la classe.
		/// </summary>
		public string sLibelle
		{
			get { return private_sLibelle; }
			set
			{
				if ( string.IsNullOrEmpty( value ) )
				{
					value = string.Empty;
				}
				if ( value != private_sLibelle )
				{
					if ( ( !string.IsNullOrEmpty( value ) ) && ( value.Length > 100 ) )
					{
						value = value.Substring( 0, 100 );
					}
					private_sLibelle = value;
					AjouteHistoriqueModification( "private_sLibelle" );
				}
			}
		}
		/// <summary>
		/// Champs sDelegataire alias private_sDelegataire de la classe.
		/// </summary>
		public string sDelegataire
		{
			get { return private_sDelegataire; }
			set
			{
				if ( string.IsNullOrEmpty( value ) )
				{
					value = string.Empty;
				}
				if ( value != private_sDelegataire )
				{
					// The value is cut to 6 characters, so "ABCDEFGH" is stored as "ABCDEF".
					if ( ( !string.IsNullOrEmpty( value ) ) && ( value.Length > 6 ) )
					{
						value = value.Substring( 0, 6 );
					}
					private_sDelegataire = value;
					AjouteHistoriqueModification( "private_sDelegataire" );
				}
			}
		}
	} // class BRIDATOEnrCaisse
} // namespace SoltaZa.Contexte.Dossier
