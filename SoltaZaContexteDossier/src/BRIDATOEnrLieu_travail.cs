using BRIDATO.SQL;
using System;


namespace SoltaZa.Contexte.Dossier
{
	/// <summary>
	/// Enregistrement <B>LIEU_TRAVAIL</B> de la Table <B>LIEU_TRAVAIL</B> (VOIR <see cref="BRIDATOTableLieu_travail"/>) (BRIDATO Factory 18.0.6.0).
	/// <para>Cette classe est un simple conteneur de données. "Lieu_travail" de base : nature entreprise, libellé voie, code postal, localité, pays. Ces données doivent figurer sur la BAE.</para>
	/// </summary>	
	[BRIDATOAttributTableBdd("LIEU_TRAVAIL", false, false)]
	public class BRIDATOEnrLieu_travail : BRIDATOEnr
	{
		/// <summary>
		/// Constructeur par défaut.
		/// </summary>
		public BRIDATOEnrLieu_travail() : base() { }
		/// <summary>
		/// Links this record type back to its table class, the reverse of getTypeEnregistrement.
		/// </summary>
		public override Type getTypeBRIDATOTable()
		{
			return typeof(BRIDATOTableLieu_travail);
		}

		/// <summary>
		/// Retourne la valeur de la Clé Primaire sous forme de chaine de caractères.
		/// </summary>
		/// <returns>String etablissement.</returns>
		public override string ToString()
		{
			// The primary key as text, e.g. "42". A record not yet saved shows "0".
			return this.idId.ToString();
		}

		#region Champs de la table
		/// <summary>Cache de la Property <see cref="idId"/></summary>
		[BRIDATOAttributRubriqueBdd("LT_ID", true, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 1, 0)]
		private long private_idId = 0;
		/// <summary>
		/// <para>Code du lieu de travail, interne à l'organisme</para>
		/// <para>Le Setter appelle la méthode AjouteHistoriqueModification pour la gestion de l'historique des modifications</para>
		/// <para>Champ en Clé Primaire.</para>
		/// <para>Type : LONG</para>
		/// </summary>
		public long idId
		{
			get { return private_idId; }
			// The history entry is added only when the value really changes, so setting the same
			// id again is not recorded.
			set { if (value != private_idId) { private_idId = value; AjouteHistoriqueModification("private_idId"); } }
		}
		/// <summary>Cache de la Property <see cref="sCode"/></summary>
		[BRIDATOAttributRubriqueBdd("LT_CODE", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 4, 14)]
		private string private_sCode = "";
		/// <summary>
		/// <para>Code du lieu de travail, interne à l'organisme</para>
		/// <para>Le Setter appelle la méthode AjouteHistoriqueModification pour la gestion de l'historique des modifications</para>
		/// <para>Type : VCHAR</para>
		/// </summary>
		public string sCode
		{
			get { return private_sCode; }
			// A null or empty value is stored as "". Longer values are cut to 14 characters, e.g.
			// a 16-character code keeps its first 14. Two codes that differ only after the 14th
			// character therefore end up equal and collide on the uniqueness check.
			set { if (String.IsNullOrEmpty(value)) { value = ""; } if (value != private_sCode) { if (!String.IsNullOrEmpty(value) && value.Length > 14) { value = value.Substring(0, 14); } private_sCode = value; AjouteHistoriqueModification("private_sCode"); } }
		}
		/// <summary>Cache de la Property <see cref="sApe"/></summary>
		[BRIDATOAttributRubriqueBdd("LT_APE", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 4, 5)]
		private string private_sApe = "";
		/// <summary>
		/// <para>Code activité du lieu de travail</para>
		/// <para>Le Setter appelle la méthode AjouteHistoriqueModification pour la gestion de l'historique des modifications</para>
		/// <para>Type : VCHAR</para>
		/// </summary>
		public string sApe
		{
			get { return private_sApe; }
			// A null value is stored as "", and the value is cut to 5 characters to fit the
			// column.
			set { if (String.IsNullOrEmpty(value)) { value = ""; } if (value != private_sApe) { if (!String.IsNullOrEmpty(value) && value.Length > 5) { value = value.Substring(0, 5); } private_sApe = value; AjouteHistoriqueModification("private_sApe"); } }
		}
		/// <summary>Cache de la Property <see cref="sLibVoie"/></summary>
		[BRIDATOAttributRubriqueBdd("LT_LIB_VOIE", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 4, 50)]
		private string private_sLibVoie = "";
		/// <summary>
		/// <para>Libellé de la voie</para>
		/// <para>Le Setter appelle la méthode AjouteHistoriqueModification pour la gestion de l'historique des modifications</para>
		/// <para>Type : VCHAR</para>
		/// </summary>
		public string sLibVoie
		{
			get { return private_sLibVoie; }
			// A null value is stored as "", and the value is cut to 50 characters.
			set { if (String.IsNullOrEmpty(value)) { value = ""; } if (value != private_sLibVoie) { if (!String.IsNullOrEmpty(value) && value.Length > 50) { value = value.Substring(0, 50); } private_sLibVoie = value; AjouteHistoriqueModification("private_sLibVoie"); } }
		}
		/// <summary>Cache de la Property <see cref="sCodePostal"/></summary>
		[BRIDATOAttributRubriqueBdd("LT_CODE_POSTAL", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 4, 5)]
		private string private_sCodePostal = "";
		/// <summary>
		/// <para>Code postal</para>
		/// <para>Le Setter appelle la méthode AjouteHistoriqueModification pour la gestion de l'historique des modifications</para>
		/// <para>Type : VCHAR</para>
		/// </summary>
		public string sCodePostal
		{
			get { return private_sCodePostal; }
			// A null value is stored as "". Longer input is truncated to 5 characters, not
			// rejected.
			set { if (String.IsNullOrEmpty(value)) { value = ""; } if (value != private_sCodePostal) { if (!String.IsNullOrEmpty(value) && value.Length > 5) { value = value.Substring(0, 5); } private_sCodePostal = value; AjouteHistoriqueModification("private_sCodePostal"); } }
		}
		/// <summary>Cache de la Property <see cref="sLocalite"/></summary>
		[BRIDATOAttributRubriqueBdd("LT_LOCALITE", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 4, 50)]
		private string private_sLocalite = "";
		/// <summary>
		/// <para>La localité</para>
		/// <para>Le Setter appelle la méthode AjouteHistoriqueModification pour la gestion de l'historique des modifications</para>
		/// <para>Type : VCHAR</para>
		/// </summary>
		public string sLocalite
		{
			get { return private_sLocalite; }
			// A null value is stored as "", and the value is cut to 50 characters.
			set { if (String.IsNullOrEmpty(value)) { value = ""; } if (value != private_sLocalite) { if (!String.IsNullOrEmpty(value) && value.Length > 50) { value = value.Substring(0, 50); } private_sLocalite = value; AjouteHistoriqueModification("private_sLocalite"); } }
		}
		/// <summary>Cache de la Property <see cref="sPays"/></summary>
		[BRIDATOAttributRubriqueBdd("LT_PAYS", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 4, 2)]
		private string private_sPays = "";
		/// <summary>
		/// <para>Pays</para>
		/// <para>Le Setter appelle la méthode AjouteHistoriqueModification pour la gestion de l'historique des modifications</para>
		/// <para>Type : VCHAR</para>
		/// </summary>
		public string sPays
		{
			get { return private_sPays; }
			// A null value is stored as "", and the value is cut to 2 characters.
			set { if (String.IsNullOrEmpty(value)) { value = ""; } if (value != private_sPays) { if (!String.IsNullOrEmpty(value) && value.Length > 2) { value = value.Substring(0, 2); } private_sPays = value; AjouteHistoriqueModification("private_sPays"); } }
		}
		/// <summary>Cache de la Property <see cref="sCodeDistrib"/></summary>
		[BRIDATOAttributRubriqueBdd("LT_CODE_DISTRIB", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 4, 50)]
		private string private_sCodeDistrib = "";
		/// <summary>
		/// <para>Code distribution</para>
		/// <para>Le Setter appelle la méthode AjouteHistoriqueModification pour la gestion de l'historique des modifications</para>
		/// <para>Type : VCHAR</para>
		/// </summary>
		public string sCodeDistrib
		{
			get { return private_sCodeDistrib; }
			// A null value is stored as "", and the value is cut to 50 characters.
			set { if (String.IsNullOrEmpty(value)) { value = ""; } if (value != private_sCodeDistrib) { if (!String.IsNullOrEmpty(value) && value.Length > 50) { value = value.Substring(0, 50); } private_sCodeDistrib = value; AjouteHistoriqueModification("private_sCodeDistrib"); } }
		}
		/// <summary>Cache de la Property <see cref="sCpltLoc"/></summary>
		[BRIDATOAttributRubriqueBdd("LT_CPLT_LOC", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 4, 50)]
		private string private_sCpltLoc = "";
		/// <summary>
		/// <para>Complément de Localisation</para>
		/// <para>Le Setter appelle la méthode AjouteHistoriqueModification pour la gestion de l'historique des modifications</para>
		/// <para>Type : VCHAR</para>
		/// </summary>
		public string sCpltLoc
		{
			get { return private_sCpltLoc; }
			// A null value is stored as "", and the value is cut to 50 characters.
			set { if (String.IsNullOrEmpty(value)) { value = ""; } if (value != private_sCpltLoc) { if (!String.IsNullOrEmpty(value) && value.Length > 50) { value = value.Substring(0, 50); } private_sCpltLoc = value; AjouteHistoriqueModification("private_sCpltLoc"); } }
		}
		/// <summary>Cache de la Property <see cref="sServiceDistrib"/></summary>
		[BRIDATOAttributRubriqueBdd("LT_SERVICE_DISTRIB", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 4, 50)]
		private string private_sServiceDistrib = "";
		/// <summary>
		/// <para>Service distributeur</para>
		/// <para>Le Setter appelle la méthode AjouteHistoriqueModification pour la gestion de l'historique des modifications</para>
		/// <para>Type : VCHAR</para>
		/// </summary>
		public string sServiceDistrib
		{
			get { return private_sServiceDistrib; }
			// A null value is stored as "", and the value is cut to 50 characters.
			set { if (String.IsNullOrEmpty(value)) { value = ""; } if (value != private_sServiceDistrib) { if (!String.IsNullOrEmpty(value) && value.Length > 50) { value = value.Substring(0, 50); } private_sServiceDistrib = value; AjouteHistoriqueModification("private_sServiceDistrib"); } }
		}
		/// <summary>Cache de la Property <see cref="sNature"/></summary>
		[BRIDATOAttributRubriqueBdd("LT_NATURE", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 4, 2)]
		private string private_sNature = "";
		/// <summary>
		/// <para>Nature de l'entreprise</para>
		/// <para>Le Setter appelle la méthode AjouteHistoriqueModification pour la gestion de l'historique des modifications</para>
		/// <para>Type : VCHAR</para>
		/// <para>Valeurs possibles :</para>
		/// <para>■ c â‚¬ Commercant</para>
		/// <para>■ ag â‚¬ AssGen</para>
		/// <para>■ ab â‚¬ AssBel</para>
		/// <para>■ aa â‚¬ AssAlsacienneMosellane</para>
		/// <para>■ ya â‚¬ Artisan</para>
		/// <para>■ yl â‚¬ Libéral</para>
		/// <para>■ yc â‚¬ Agriculture</para>
		/// <para>■ pf â‚¬ Association</para>
		/// <para>■ el â‚¬ Etatlocal</para>
		/// <para>■ ep â‚¬ Etatprive</para>
		/// </summary>
		public string sNature
		{
			get { return private_sNature; }
			// A null value is stored as "", and the value is cut to 2 characters. The value is not
			// checked against the listed natures, so any two characters are accepted.
			set { if (String.IsNullOrEmpty(value)) { value = ""; } if (value != private_sNature) { if (!String.IsNullOrEmpty(value) && value.Length > 2) { value = value.Substring(0, 2); } private_sNature = value; AjouteHistoriqueModification("private_sNature"); } }
		}
		/// <summary>Cache de la Property <see cref="sInsee"/></summary>
		[BRIDATOAttributRubriqueBdd("LT_INSEE", false, default(BRIDATOAttributRubriqueBdd.BRINORELConst), true, false, 10, 5)]
		private string private_sInsee = "";
		/// <summary>
		/// <para>Code commune Insee. Optionnel, utilisé uniquement pour la NNRA</para>
		/// <para>Le Setter appelle la méthode AjouteHistoriqueModification pour la gestion de l'historique des modifications</para>
		/// </summary>
		public string sInsee
		{
			get { return private_sInsee; }
			// Optional, so an empty value is normal. A null value is stored as "", and the value
			// is cut to 5 characters.
			set { if (String.IsNullOrEmpty(value)) { value = ""; } if (value != private_sInsee) { if (!String.IsNullOrEmpty(value) && value.Length > 5) { value = value.Substring(0, 5); } private_sInsee = value; AjouteHistoriqueModification("private_sInsee"); } }
		}
		#endregion
	}
}
